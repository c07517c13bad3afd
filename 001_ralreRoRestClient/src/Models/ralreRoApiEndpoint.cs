/*
 * Relative paths of the server's endpoints. Each path is appended to the base address, which
 * GetClient always ends with a slash. Two paths have no .asp suffix and are posted exactly as
 * written.
 */
namespace ralreRo.Rest.Client.Models
{
    internal static class ralreRoApiEndpoint
    {
        public const string CheckDiscussion = "checkdiscussion";
        public const string GetDiscussion = "getdiscussion.asp";
        public const string GetKid = "getkid.asp";
        public const string GetMics = "getmics.asp";
        public const string GetRid = "getrid.asp";
        public const string CheckVoting = "checkvoting";
        public const string SetDiscuss = "discuss_new.asp";
        public const string SetMic = "setmic.asp";
        public const string Presence = "presence.asp";
        public const string SendVote = "sendvote.asp";
        public const string MicOnInfo = "micon.asp";
        public const string ResetDiscussStatus = "resetdiscussion.asp";
        public const string GetCams = "getcams.asp";
    }
}
