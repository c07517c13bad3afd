/*
 * Registers the parser, the common sender and the seven feature senders as transient services, and
 * RenveliaMXCWired as a singleton. It returns the same collection, so the call can be chained with
 * other registrations.
 */
using Microsoft.Extensions.DependencyInjection;
using Renvelia.MXC.Wired.Interface;
using Renvelia.MXC.Wired.Parser;
using Renvelia.MXC.Wired.Parser.Interface;
using Renvelia.MXC.Wired.Sender;
using Renvelia.MXC.Wired.Sender.Interface;

namespace Renvelia.MXC.Wired.ServiceCollectionExtensions
{
    public static class RenveliaMXCWiredExtensions
    {
        public static IServiceCollection AddRenveliaMXCWired(this IServiceCollection services)
        {
            // Settings and ILogger<T> are not registered here, so the host must register them, for
            // example logging through AddLogging, or resolving any of the shown senders fails.
            return services
                .AddTransient<IRenveliaMXCWiredParser, RenveliaMXCWiredParser>()
                .AddTransient<IRenveliaMXCWiredCommonSender, RenveliaMXCWiredCommonSender>()
                .AddTransient<IRenveliaMXCWiredAudioSender, RenveliaMXCWiredAudioSender>()
                .AddTransient<IRenveliaMXCWiredInterpretationSender, RenveliaMXCWiredInterpretationSender>()
                .AddTransient<IRenveliaMXCWiredMeetingSender, RenveliaMXCWiredMeetingSender>()
                .AddTransient<IRenveliaMXCWiredMicrophoneSender, RenveliaMXCWiredMicrophoneSender>()
                .AddTransient<IRenveliaMXCWiredNamesignSender, RenveliaMXCWiredNamesignSender>()
                .AddTransient<IRenveliaMXCWiredSpeechSender, RenveliaMXCWiredSpeechSender>()
                .AddTransient<IRenveliaMXCWiredVotingSender, RenveliaMXCWiredVotingSender>()
                .AddSingleton<IRenveliaMXCWired, RenveliaMXCWired>();
        }
    }
}
