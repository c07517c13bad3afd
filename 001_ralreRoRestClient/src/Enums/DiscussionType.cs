namespace ralreRo.Rest.Client.Enums
{
    /// <summary>
    /// The numbers are sent as the "typ" form field, so they must match the service's codes.
    /// </summary>
    public enum DiscussionStatus
    {
        /// <summary>
        /// Zrzeczenie się głosu
        /// </summary>
        Resignation = 1,

        /// <summary>
        /// Prośba o głos
        /// </summary>
        RequestVoice=2,

        /// <summary>
        /// Wystąpienie in vocem
        /// </summary>
        AdVocem=3,

        /// <summary>
        /// Wniosek formalny
        /// </summary>
        FormalApplication=4
    }

    public enum PresenceStatus
    {
        Presence=1,
        /// <summary>
        /// Absent is 0, which is sent as "0".
        /// </summary>
        Absent=0
    }

    public enum VoteAnswer
    {
        Yes=1,
        /// <summary>
        /// No is implicitly 2 and Abstain is 3, following Yes=1.
        /// </summary>
        No,
        Abstain
    }
}
