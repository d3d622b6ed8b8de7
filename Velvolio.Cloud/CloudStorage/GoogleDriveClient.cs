/*
 * Wraps the Drive v2 API for one account. A UserCredential comes either from the constructor or
 * from GoogleWebAuthorizationBroker, which keeps its tokens in a GoogleDriveDataStore built from a
 * TargetSetting. GetService builds a new DriveService from Credential on each call, so Credential
 * has to be set before any Drive call. Folders are named by slash-separated title paths, resolved
 * from "root" one segment at a time by scanning paged child lists. UploadFile goes through
 * updateFile, which overwrites a same-titled file in the folder or else inserts a new one; both
 * use the zip MIME type.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Google.Apis.Auth.OAuth2;
using Google.Apis.Drive.v2;
using Google.Apis.Services;
using Google.Apis.Upload;
using Google.Apis.Util.Store;
using Velvolio.Library2.Utils;
using Microsoft.Win32;
using AccountInfo = Velvolio.Cloud.CloudStorage.Model.GoogleDrive.AccountInfo;
using ChildList = Google.Apis.Drive.v2.Data.ChildList;
using ChildReference = Google.Apis.Drive.v2.Data.ChildReference;
using File = Google.Apis.Drive.v2.Data.File;
using FileResult = Velvolio.Cloud.CloudStorage.Model.GoogleDrive.FileResult;
using ParentReference = Google.Apis.Drive.v2.Data.ParentReference;
using Scope = Google.Apis.Drive.v2.DriveService.Scope;

namespace Velvolio.Cloud.CloudStorage
{
    public class GoogleDriveClient
    {
        private string _clientId;
        private string _clientSecret;
        public UserCredential Credential { get; set; }

        public GoogleDriveClient(string clientId, string clientSecret)
        {
            _clientId = clientId;
            _clientSecret = clientSecret;
            Credential = null;
        }

        public GoogleDriveClient(UserCredential credential, string clientId, string clientSecret)
        {
            Credential = credential;
            _clientId = clientId;
            _clientSecret = clientSecret;
        }

        /// <summary>
        /// Runs the broker's authorization for the Drive scope under the key "user" and blocks on
        /// .Result until it ends. The credential is returned but not stored.
        /// </summary>
        public UserCredential Authenticate(Velvolio.Cloud.Model.TargetSetting target)
        {
            return GoogleWebAuthorizationBroker.AuthorizeAsync(
                new ClientSecrets
                {
                    ClientId = _clientId,
                    ClientSecret = _clientSecret
                },
                new[] { Scope.Drive },
                "user",
                CancellationToken.None, new Velvolio.Cloud.Model.GoogleDriveDataStore(target)).Result;
        }

        /// <summary>
        /// Same authorization as Authenticate, but the result becomes Credential for every later
        /// call.
        /// </summary>
        public void AuthenticateAndSet(Velvolio.Cloud.Model.TargetSetting target)
        {
            Credential = GoogleWebAuthorizationBroker.AuthorizeAsync(
                new ClientSecrets
                {
                    ClientId = _clientId,
                    ClientSecret = _clientSecret
                },
                new[] { Scope.Drive },
                "user",
                CancellationToken.None, new Velvolio.Cloud.Model.GoogleDriveDataStore(target)).Result;
        }

        /// <summary>
        /// Built fresh on each call from the current Credential, so a credential set later is
        /// picked up by the next call.
        /// </summary>
        private DriveService GetService()
        {
            return new DriveService(new BaseClientService.Initializer()
            {
                HttpClientInitializer = Credential,
                ApplicationName = "SqlBackup",
            });
        }


        public AccountInfo GetUserInfo()
        {
            var service = GetService();
            var about = service.About.Get().Execute();

            // The nested Quota = { ... } form sets members of the Quota object AccountInfo already
            // holds, rather than creating one. A missing quota value becomes 0.
            var accountInfo = new AccountInfo
            {
                DisplayName = about.Name,
                Quota = { Total = about.QuotaBytesTotal.HasValue ? about.QuotaBytesTotal.Value : 0,
                            Normal = about.QuotaBytesUsed.HasValue ? about.QuotaBytesUsed.Value : 0 }
            };
            return accountInfo;
        }

        /// <summary>
        /// Looks for a child of the folder whose id is folderName, with a title exactly equal to
        /// searchFolder. Returns that child's id, or an empty string when no page has a match. Each
        /// child costs one Files.Get call to read its title. Any child can match, folder or not,
        /// and the first match wins.
        /// </summary>
        private string GetFolderId(DriveService service, string folderName, string searchFolder)
        {
            var childrenId = string.Empty;
            var request = service.Children.List(folderName);

            do
            {
                try
                {
                    ChildList children = request.Execute();
                    foreach (ChildReference child in children.Items)
                    {
                        File file = service.Files.Get(child.Id).Execute();
                        if (searchFolder == file.Title)
                        {
                            childrenId = file.Id;
                            break;
                        }
                    }

                    // A match ends the paging loop as well, not just the inner foreach.
                    if (!childrenId.IsEmpty())
                    {
                        break;
                    }

                    // Paging stops once a reply carries no next page token.
                    request.PageToken = children.NextPageToken;
                }
                catch (Exception)
                {
                    // An API error is passed on, so it is not mistaken for "not found".
                    throw;
                }
            } while (!String.IsNullOrEmpty(request.PageToken));

            return childrenId;
        }


        /// <summary>
        /// Resolves a path such as "/backups/daily" to a folder id by walking from "root" one
        /// segment at a time. Empty segments are dropped, so an empty or "/" path gives "root". A
        /// segment that isn't found throws, with the whole path in the message.
        /// </summary>
        private string GetFolderId(DriveService service, string searchFolder)
        {
            var folderId = "root";

                foreach (var folder in searchFolder.Split(new[] { "/" }, StringSplitOptions.RemoveEmptyEntries))
                {
                    var childId = GetFolderId(service, folderId, folder);
                    if (childId.IsEmpty())
                    {
                        throw new Exception(searchFolder + " not found");
                    }
                    folderId = childId;
                }
   
            return folderId;
        }

        /// <summary>
        /// Returns true when the file was created or updated, false when the upload failed.
        /// </summary>
        public bool UploadFile(string fileName, string folder)
        {
            return updateFile(folder, fileName) != null;
        }

        /// <summary>
        /// Lists the children of the folder at path, or of the root when path is empty; an error
        /// is passed on rather than returning a partial list.
        /// </summary>
        public List<FileResult> List(string path)
        {
            var fileList = new List<FileResult>();
            var service = GetService();

            var folderId = "root";

            // A missing path segment makes GetFolderId throw, and that exception reaches the
            // caller.
            if (!path.IsEmpty())
            {
                    folderId = GetFolderId(service, path);
            }
            

            var request = service.Children.List(folderId);

            do
            {
                try
                {
                    ChildList children = request.Execute();

                    foreach (ChildReference child in children.Items)
                    {
                        // Each child is fetched on its own for its title, id and creation date. A
                        // missing creation date is stored as DateTime.MinValue.
                        File file = service.Files.Get(child.Id).Execute();

                        fileList.Add(new FileResult() { CreateDate = file.CreatedDate ?? DateTime.MinValue, Title = file.Title, Id = file.Id});
                    }
                    request.PageToken = children.NextPageToken;
                }
                catch (Exception)
                {
                    throw;
                }
            } while (!String.IsNullOrEmpty(request.PageToken));

            return fileList;
        }

        /// <summary>
        /// Deletes by Drive file id, as found in FileResult.Id, not by name.
        /// </summary>
        public void DeleteFile(string fileId)
        {
            var service = GetService();
            service.Files.Delete(fileId).Execute();
        }

        /// <summary>
        /// Creates a new file in the folder, or in the root when folder is empty; the whole file is
        /// read into memory first. Returns the new file, or null when the upload failed.
        /// </summary>
        public File UploadNewFile(string fileName, string folder)
        {
            var service = GetService();
            var folderId = string.Empty;
            if (!folder.IsEmpty())
            {
                folderId = GetFolderId(service, folder);
            }

            var fi = new FileInfo(fileName);

            var body = new File
            {
                Title = fi.Name,
                MimeType = "application/zip"
            };

            // With no folder id the body has no parents, so the file goes to the root.
            if (!string.IsNullOrEmpty(folderId))
            {
                body.Parents = new List<ParentReference>() {new ParentReference() {Id = folderId}};
            }

            var buffer = System.IO.File.ReadAllBytes(fileName);

            var ms = new MemoryStream(buffer);
            // The content type is fixed at application/zip, whatever the file's extension.
            var insert = service.Files.Insert(body, ms, "application/zip");
            insert.Upload();
            return insert.ResponseBody;
        }

        /// <summary>
        /// Reads the "Content Type" value under the lowercased extension's key in
        /// HKEY_CLASSES_ROOT. Falls back to application/unknown when the key or the value is
        /// missing.
        /// </summary>
        private static string GetMimeType(string fileName)
        {
            String mimeType = "application/unknown";
            String ext = System.IO.Path.GetExtension(fileName).ToLower();
            RegistryKey regKey = Registry.ClassesRoot.OpenSubKey(ext);

            if (regKey != null && regKey.GetValue("Content Type") != null)
            {
                mimeType = regKey.GetValue("Content Type").ToString();
            }
            return mimeType;
        }

        /// <summary>
        /// Replaces the content of an existing file whose title is this file's name, or creates
        /// a new one when none matches.
        /// </summary>
        public File updateFile(string folder, string fileName)
        {
            var service = GetService();

            // A missing local file skips all of this and ends at the console message and null
            // return below.
            if (System.IO.File.Exists(fileName))
            {
                var folderId = string.Empty;
                if (!folder.IsEmpty())
                {
                    // The folder path is resolved here, and again by List and by UploadNewFile, so
                    // the child scans run once for each.
                    folderId = GetFolderId(service, folder);
                }

                var fi = new System.IO.FileInfo(fileName);

                var body = new File
                {
                    Title = fi.Name,
                    MimeType = "application/zip"
                };
                if (!string.IsNullOrEmpty(folderId))
                {
                    body.Parents = new List<ParentReference>() {new ParentReference() {Id = folderId}};
                }

                // "x" marks that no listed title matched yet; a real file id replaces it.
                var fileToUpdate = "x";
                foreach (var file in List(folder))
                {
                    // Matching is by the whole title, so with several files of that title the last
                    // one listed is updated.
                    if (file.Title == fi.Name)
                    {
                        fileToUpdate = file.Id;
                    }
                
                }

                // With no match the file goes through UploadNewFile, which resolves the folder and
                // reads the file again on its own.
                if (fileToUpdate == "x")
                {
                    return UploadNewFile(fileName, folder);
                }
                else
                {
                    byte[] buffer = System.IO.File.ReadAllBytes(fileName);
                    var ms = new MemoryStream(buffer);
                    try
                    {
                        // Sends the title, zip type and parent (when a folder is given) together
                        // with the new content. Upload errors are written to the console and give
                        // null. Errors from the folder lookup or the listing above are not caught
                        // here.
                        var updateMedia = service.Files.Update(body, fileToUpdate, ms, "application/zip");
                        updateMedia.Upload();
                        return updateMedia.ResponseBody;
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine("An error occurred: " + e.Message);
                        return null;
                    }

                }
                
            }
            Console.WriteLine("File does not exist: " + fileName);
            return null;
        }
    }
}
