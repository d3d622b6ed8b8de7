/*
 * Plain holders for a Google Drive account's id, display name and quota figures; the constructor
 * creates the quota object, so Quota starts out non-null.
 */
namespace Velvolio.Cloud.CloudStorage.Model.GoogleDrive
{
    public class AccountInfo
    {
        public string Id { get; set; }

        public string DisplayName { get; set; }

        public QuotaInfo Quota { get; set; }

        public AccountInfo()
        {
            Quota = new QuotaInfo();
        }
    }

    public class QuotaInfo
    {
        public long Total { get; set; }

        public long Shared { get; set; }

        public long Normal { get; set; }
    }
}
