namespace SqlBackup.Properties {
    
    /// <summary>
    ///   Classe di risorse fortemente tipizzata per la ricerca di stringhe localizzate e così via.
    /// </summary>
    // Questa classe è stata generata automaticamente dalla classe StronglyTypedResourceBuilder.
    // tramite uno strumento quale ResGen o Visual Studio.
    // Per aggiungere o rimuovere un membro, modificare il file con estensione ResX ed eseguire nuovamente ResGen
    // con l'opzione /str oppure ricompilare il progetto VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Restituisce l'istanza di ResourceManager nella cache utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SqlBackup.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Esegue l'override della proprietà CurrentUICulture del thread corrente per tutte le
        ///   ricerche di risorse eseguite mediante questa classe di risorse fortemente tipizzata.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static string about {
            get {
                return ResourceManager.GetString("about", resourceCulture);
            }
        }
        
        internal static string activate {
            get {
                return ResourceManager.GetString("activate", resourceCulture);
            }
        }
        
        internal static string ask_restart {
            get {
                return ResourceManager.GetString("ask_restart", resourceCulture);
            }
        }
        
        internal static string ask_service_title {
            get {
                return ResourceManager.GetString("ask_service_title", resourceCulture);
            }
        }
        
        internal static string backup {
            get {
                return ResourceManager.GetString("backup", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap btn_google_signin_light_disabled_web {
            get {
                object obj = ResourceManager.GetObject("btn_google_signin_light_disabled_web", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap btn_google_signin_light_focus_web {
            get {
                object obj = ResourceManager.GetObject("btn_google_signin_light_focus_web", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap btn_google_signin_light_normal_web {
            get {
                object obj = ResourceManager.GetObject("btn_google_signin_light_normal_web", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap btn_google_signin_light_pressed_web {
            get {
                object obj = ResourceManager.GetObject("btn_google_signin_light_pressed_web", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string conn_err {
            get {
                return ResourceManager.GetString("conn_err", resourceCulture);
            }
        }
        
        internal static string conn_ok {
            get {
                return ResourceManager.GetString("conn_ok", resourceCulture);
            }
        }
        
        internal static string conn_test {
            get {
                return ResourceManager.GetString("conn_test", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap delete {
            get {
                object obj = ResourceManager.GetObject("delete", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap disk {
            get {
                object obj = ResourceManager.GetObject("disk", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string err_1 {
            get {
                return ResourceManager.GetString("err_1", resourceCulture);
            }
        }
        
        internal static string err_10 {
            get {
                return ResourceManager.GetString("err_10", resourceCulture);
            }
        }
        
        internal static string err_2 {
            get {
                return ResourceManager.GetString("err_2", resourceCulture);
            }
        }
        
        internal static string err_3 {
            get {
                return ResourceManager.GetString("err_3", resourceCulture);
            }
        }
        
        internal static string err_4 {
            get {
                return ResourceManager.GetString("err_4", resourceCulture);
            }
        }
        
        internal static string err_5 {
            get {
                return ResourceManager.GetString("err_5", resourceCulture);
            }
        }
        
        internal static string err_6 {
            get {
                return ResourceManager.GetString("err_6", resourceCulture);
            }
        }
        
        internal static string err_8 {
            get {
                return ResourceManager.GetString("err_8", resourceCulture);
            }
        }
        
        internal static string err_9 {
            get {
                return ResourceManager.GetString("err_9", resourceCulture);
            }
        }
        
        internal static string err_expired {
            get {
                return ResourceManager.GetString("err_expired", resourceCulture);
            }
        }
        
        internal static string err_save_2 {
            get {
                return ResourceManager.GetString("err_save_2", resourceCulture);
            }
        }
        
        internal static string err_save_3 {
            get {
                return ResourceManager.GetString("err_save_3", resourceCulture);
            }
        }
        
        internal static string error {
            get {
                return ResourceManager.GetString("error", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap folder_page {
            get {
                object obj = ResourceManager.GetObject("folder_page", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Icon Hyi {
            get {
                object obj = ResourceManager.GetObject("Hyi", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static string left1 {
            get {
                return ResourceManager.GetString("left1", resourceCulture);
            }
        }
        
        internal static string left2 {
            get {
                return ResourceManager.GetString("left2", resourceCulture);
            }
        }
        
        internal static string mail_test_body {
            get {
                return ResourceManager.GetString("mail_test_body", resourceCulture);
            }
        }
        
        internal static string mail_test_err {
            get {
                return ResourceManager.GetString("mail_test_err", resourceCulture);
            }
        }
        
        internal static string mail_test_ok {
            get {
                return ResourceManager.GetString("mail_test_ok", resourceCulture);
            }
        }
        
        internal static string mail_test_title {
            get {
                return ResourceManager.GetString("mail_test_title", resourceCulture);
            }
        }
        
        internal static string manager_and {
            get {
                return ResourceManager.GetString("manager_and", resourceCulture);
            }
        }
        
        internal static string manager_ask_save {
            get {
                return ResourceManager.GetString("manager_ask_save", resourceCulture);
            }
        }
        
        internal static string manager_ask_save_title {
            get {
                return ResourceManager.GetString("manager_ask_save_title", resourceCulture);
            }
        }
        
        internal static string manager_dropbox {
            get {
                return ResourceManager.GetString("manager_dropbox", resourceCulture);
            }
        }
        
        internal static string manager_email {
            get {
                return ResourceManager.GetString("manager_email", resourceCulture);
            }
        }
        
        internal static string manager_email_no {
            get {
                return ResourceManager.GetString("manager_email_no", resourceCulture);
            }
        }
        
        internal static string manager_folder {
            get {
                return ResourceManager.GetString("manager_folder", resourceCulture);
            }
        }
        
        internal static string manager_ftp {
            get {
                return ResourceManager.GetString("manager_ftp", resourceCulture);
            }
        }
        
        internal static string manager_google {
            get {
                return ResourceManager.GetString("manager_google", resourceCulture);
            }
        }
        
        internal static string manager_hour {
            get {
                return ResourceManager.GetString("manager_hour", resourceCulture);
            }
        }
        
        internal static string manager_hours {
            get {
                return ResourceManager.GetString("manager_hours", resourceCulture);
            }
        }
        
        internal static string manager_minute {
            get {
                return ResourceManager.GetString("manager_minute", resourceCulture);
            }
        }
        
        internal static string manager_minutes {
            get {
                return ResourceManager.GetString("manager_minutes", resourceCulture);
            }
        }
        
        internal static string manager_newjob {
            get {
                return ResourceManager.GetString("manager_newjob", resourceCulture);
            }
        }
        
        internal static string manager_onedrive {
            get {
                return ResourceManager.GetString("manager_onedrive", resourceCulture);
            }
        }
        
        internal static string manager_open_error {
            get {
                return ResourceManager.GetString("manager_open_error", resourceCulture);
            }
        }
        
        internal static string manager_schedule {
            get {
                return ResourceManager.GetString("manager_schedule", resourceCulture);
            }
        }
        
        internal static string manager_schedule_no {
            get {
                return ResourceManager.GetString("manager_schedule_no", resourceCulture);
            }
        }
        
        internal static string manager_update {
            get {
                return ResourceManager.GetString("manager_update", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap page {
            get {
                object obj = ResourceManager.GetObject("page", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string schedule_ask {
            get {
                return ResourceManager.GetString("schedule_ask", resourceCulture);
            }
        }
        
        internal static string schedule_ask_title {
            get {
                return ResourceManager.GetString("schedule_ask_title", resourceCulture);
            }
        }
        
        internal static string targer_ftp_ok {
            get {
                return ResourceManager.GetString("targer_ftp_ok", resourceCulture);
            }
        }
        
        internal static string target_ftp_err {
            get {
                return ResourceManager.GetString("target_ftp_err", resourceCulture);
            }
        }
        
        internal static string thank_you {
            get {
                return ResourceManager.GetString("thank_you", resourceCulture);
            }
        }
        
        internal static string thankdemo {
            get {
                return ResourceManager.GetString("thankdemo", resourceCulture);
            }
        }
        
        internal static string title_save {
            get {
                return ResourceManager.GetString("title_save", resourceCulture);
            }
        }
        
        internal static string update {
            get {
                return ResourceManager.GetString("update", resourceCulture);
            }
        }
        
        internal static string update_ok_title {
            get {
                return ResourceManager.GetString("update_ok_title", resourceCulture);
            }
        }
        
        internal static string version {
            get {
                return ResourceManager.GetString("version", resourceCulture);
            }
        }
    }
}
