/*
 * Builds the byte payloads for name-sign commands, in the same way as the microphone sender.
 * Command text goes through the shared PrepareCommand and GetCommandBytes and is logged when
 * Settings.Debug is set. Any exception, including the argument checks thrown here, becomes an
 * empty array. SignSeat and SignText differ from the other methods: they assemble the whole text,
 * optional parts included, before PrepareCommand receives it.
 */
using ralreRo.Helper.Global;
using Microsoft.Extensions.Logging;
using Renvelia.MXC.Wired.Sender.Interface;
using Renvelia.MXC.Wired.Sender.Models;

namespace Renvelia.MXC.Wired.Sender;

internal class RenveliaMXCWiredNamesignSender : IRenveliaMXCWiredNamesignSender
{
    /// <summary>
    /// ILogger&lt;T&gt; takes its category from the type argument, so this class logs under the
    /// RenveliaMXCWiredMeetingSender category.
    /// </summary>
    private readonly ILogger<RenveliaMXCWiredMeetingSender> _logger;
    private readonly IRenveliaMXCWiredCommonSender _commonSender;
    private readonly Settings _settings;

    public RenveliaMXCWiredNamesignSender(
        ILogger<RenveliaMXCWiredMeetingSender> logger,
        IRenveliaMXCWiredCommonSender commonSender,
        Settings settings)
    {
        _logger = logger;
        _commonSender = commonSender;
        _settings = settings;
    }

    public byte[] SignMode(SignMode Mode)
    {
        try
        {
            // The SignMode value is turned into text by ToDescriptionString and appended after
            // "sign_mode ".
            var command = _commonSender.PrepareCommand("sign_mode " + Mode.ToDescriptionString());
            var bytes = _commonSender.GetCommandBytes(command);

            if(_settings.Debug)
                _logger.LogInformation("RenveliaMXCWiredNamesignSender->SignMode(SignMode Mode), prepared command: " + _commonSender.GetCommandLogEntry(command, bytes));

            return bytes;
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "RenveliaMXCWiredNamesignSender->SignMode(SignMode Mode)");
            return new byte[0];
        }
    }

    public byte[] SignSeat(string SignSerialNumber, int PrimarySeatNo = -1, int SecondarySeatNo = -1)
    {
        try
        {
            // SignSerialNumber is appended unchecked. A null value leaves "sign_seat " with
            // nothing after the space, because C# concatenation treats null as empty.
            var command = "sign_seat " + SignSerialNumber;
            // -1, the default, means the primary seat is left out. Any other value must lie in 1
            // to 65551 inclusive, so 0 or -2 is rejected and the catch returns an empty array.
            if(PrimarySeatNo != -1)
            {
                if (PrimarySeatNo < 1)
                    throw new ArgumentOutOfRangeException($"The value of PrimarySeatNo must be grater or equal than 1");
            
                if (PrimarySeatNo > 65551)
                    throw new ArgumentOutOfRangeException($"The value of PrimarySeatNo must be lower or equal than 65551");

                command += $" {PrimarySeatNo}";
            }
            
            // This check and append do not depend on the primary seat. SignSeat("A", -1, 7) yields
            // "sign_seat A 7", so the secondary seat then sits in the first number position.
            if (SecondarySeatNo != -1)
            {
                if (SecondarySeatNo < 1)
                    throw new ArgumentOutOfRangeException($"The value of SecondarySeatNo must be grater or equal than 1");
                    
                if (SecondarySeatNo > 65551)
                    throw new ArgumentOutOfRangeException($"The value of SecondarySeatNo must be lower or equal than 65551");  

                command += $" {SecondarySeatNo}";
            }

            // The assembled text is prepared only here, so the seat numbers end up inside the
            // prepared command. The prepared string replaces the raw one and is the string that
            // gets encoded and logged.
            command = _commonSender.PrepareCommand(command);
            var bytes = _commonSender.GetCommandBytes(command);

            if (_settings.Debug)
                _logger.LogInformation("RenveliaMXCWiredNamesignSender->SignSeat(string SignSerialNumber, int PrimarySeatNo = -1, int SecondarySeatNo = -1), prepared command: " + _commonSender.GetCommandLogEntry(command, bytes));

            return bytes;
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "RenveliaMXCWiredNamesignSender-SignSeat(string SignSerialNumber, int PrimarySeatNo = -1, int SecondarySeatNo = -1)");
            return new byte[0];
        }
    }

    public byte[] SignSizeChange(int PtChange)
    {
        try
        {
            // Accepts -70 to 190 inclusive, and only in steps of 10 (see the next check).
            if(PtChange < -70)
                throw new ArgumentOutOfRangeException("The value of PtChange must be greater or equal than -70");

            if(PtChange > 190)
                throw new ArgumentOutOfRangeException("The value of PtChange must be lower or equal than 190");

            // In C#, % keeps the sign of the dividend, so -35 % 10 is -5 and is rejected while -30
            // passes; 25 also fails. This ArgumentException is caught and turned into an empty
            // array, like the range errors.
            if(PtChange % 10 != 0)
                throw new ArgumentException("The value of PtChange must be a multiple of 10");

            var command = _commonSender.PrepareCommand($"sign_font_size_change {PtChange}");
            var bytes = _commonSender.GetCommandBytes(command);

            if (_settings.Debug)
                _logger.LogInformation("RenveliaMXCWiredNamesignSender->SignSizeChange(int PtChange), prepared command: " + _commonSender.GetCommandLogEntry(command, bytes));

            return bytes;
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "RenveliaMXCWiredNamesignSender->SignSizeChange(int PtChange)");
            return new byte[0];
        }
    }

    public byte[] SignStatus()
    {
        try
        {
            // A status request with no argument; only the request bytes are built here.
            var command = _commonSender.PrepareCommand("sign_status");
            var bytes = _commonSender.GetCommandBytes(command);

            if (_settings.Debug)
                _logger.LogInformation("RenveliaMXCWiredNamesignSender->SignStatus(), prepared command: " + _commonSender.GetCommandLogEntry(command, bytes));

            return bytes;
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "RenveliaMXCWiredNamesignSender->SignStatus()");
            return new byte[0];
        }
    }

    /// <summary>
    /// As in SignSeat, the text lines are appended before PrepareCommand runs, so the line end
    /// comes after them. An empty or null line is skipped. If only SecondLine is given, it appears
    /// in the first text position.
    /// </summary>
    public byte[] SignText(string SignSerialNumber, string FirstLine = "", string SecondLine = "")
    {
        try
        {
            var command = "sign_text " + SignSerialNumber;
            if(!string.IsNullOrEmpty(FirstLine))
            {
                // Each line is wrapped in double quotes with a space on each side. Lines "A" and
                // "B" for sign S give sign_text S "A"  "B" , with two spaces between the lines and
                // one trailing space before PrepareCommand.
                command += " \"" + FirstLine + "\" ";
            }
            if(!string.IsNullOrEmpty(SecondLine))
            {
                command += " \"" + SecondLine + "\" ";
            }
            command = _commonSender.PrepareCommand(command);
            var bytes = _commonSender.GetCommandBytes(command);

            if (_settings.Debug)
                _logger.LogInformation("RenveliaMXCWiredNamesignSender->SignText(string SignSerialNumber, string FirstLine, string SecondLine), prepared command: " + _commonSender.GetCommandLogEntry(command, bytes));

            return bytes;
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "RenveliaMXCWiredNamesignSender->SignText(string SignSerialNumber, string FirstLine, string SecondLine)");
            return new byte[0];
        }
    }
}
