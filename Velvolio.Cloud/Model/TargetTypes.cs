namespace Velvolio.Cloud.Model
{
    /// <summary>
    /// In the order of AddTarget's dropdown; the default, Folder, is a new target's type.
    /// </summary>
    public enum TargetTypes
    {
        Folder, Ftp, DropBox, GoogleDrive, OneDrive
    }
}
