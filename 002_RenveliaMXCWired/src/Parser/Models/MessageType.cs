/*
 * Numeric message codes that the parser recognizes, grouped by hundreds per module: 4xx
 * microphone, 6xx audio, 7xx voting, 8xx meeting, 9xx speech alarm and 10xx name sign. Two codes
 * sit outside those ranges: voting_status_done at 9720, and the reserved 9998 unknow and 9999
 * command_error.
 */
namespace Renvelia.MXC.Wired.Parser.Models;

internal enum MessageType
{
	mic_on = 401,
	mic_off = 402,
	mic_reply_on = 406,
	mic_request_on = 412,
	mic_request_off = 413,
	max_total_speakers = 415,
	max_speakers = 416,
	max_replies = 417,
	max_requests = 418,
	mic_mode = 419,
	mic_interrupt = 420,
	mic_priority = 421,
	speak_button_lock = 422,
	allow_mic_off = 423,
	seat_state = 424,

	loudspeaker_volume = 601,
	/// <summary>
	/// Each line input has its own code, so level uses 602 and 603 and gain uses 604 and 605.
	/// </summary>
	line_input_level_1 = 602,
	line_input_level_2 = 603,
	line_input_gain_1 = 604,
	line_input_gain_2 = 605,
	line_output_volume = 606,
	mic_speaker_attenuation = 608,
	mic_attenuation = 609,
	mic_level = 610,
	audio_status_done = 612,

	voting_started = 704,
	voting_stopped = 706,
	voting_cancelled = 708,
	interim_voting_result = 709,
	individual_vote = 710,
	final_voting_result = 711,
	attendance_check_started = 713,
	attendance_check_stopped = 715,
	attendance_check_cancelled = 717,
	interim_attendance_check_result = 718,
	final_attendance_check_result = 719,
	voting_configuration = 720,
	voting_status_done = 9720,

	meeting = 800,
	meeting_started = 802,
	meeting_stopped = 804,
	meeting_status_done = 805,

	mic_speech_time_alarm = 901,

	sign_mode = 1001,
	sign_font_size_change = 1002,
	sign_seat = 1003,
	sign_text = 1004,
	sign_status_done = 1005,

	unknow = 9998,
	command_error = 9999,
}
