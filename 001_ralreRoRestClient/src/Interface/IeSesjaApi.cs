using ralreRo.Rest.Client.Enums;
using ralreRo.Rest.Client.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ralreRo.Rest.Client.Interface
{
    /// <summary>
    /// Set the address and code before calling any other member, because each call sends the stored
    /// code.
    /// </summary>
    public interface IeSesjaApi
    {
        void SetBaseAddress(string address);
        void SetCode(string Code);
        /// <summary>
        /// Blocking, and it throws if the response is not a number.
        /// </summary>
        int GetKid();
        Task<int> GetRid();
        Task<UsersConfiguration> GetMicList();
        Task<CameraDatas> GetCamsList();
        Task<bool> SetMicList(int uid, int seat);
        Task<bool> SetPresence(int uid, PresenceStatus status, int seat);
        Task<bool> SetVote(string uid, string voteid, VoteAnswer answer);
        Task<bool> SetDisscus(int uid, DiscussionStatus status);
        Task<IEnumerable<DiscustionItem>> GetDisscus();
        /// <summary>
        /// Fire-and-forget: its errors are logged, and the returned task carries them to a caller
        /// that awaits it.
        /// </summary>
        Task CheckDisscus();
        Task<bool> SetMicOn(int uid);
        Task<bool> ResetDisscusStatus();
    }
}
