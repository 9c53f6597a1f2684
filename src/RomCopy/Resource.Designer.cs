namespace RomCopy {
    using System.Reflection;


    /// <summary>
    ///   強く型指定されたリソース クラスなどを検索するためのクラス。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、次に /str オプションと共に
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resource {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resource() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager のインスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("RomCopy.Resource", typeof(Resource).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   現在のスレッドの CurrentUICulture プロパティをオーバーライドします。すべての
        ///   リソース参照に対して、このオーバーライドを使用します
        ///   この強く型指定されたリソース クラス。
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
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap AmazonLogo {
            get {
                object obj = ResourceManager.GetObject("AmazonLogo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string APP_TITLE {
            get {
                return ResourceManager.GetString("APP_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.Drawing.Icon 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon AppIcon {
            get {
                object obj = ResourceManager.GetObject("AppIcon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap ArcadeImage {
            get {
                object obj = ResourceManager.GetObject("ArcadeImage", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string BUTTON_RUN_COPY {
            get {
                return ResourceManager.GetString("BUTTON_RUN_COPY", resourceCulture);
            }
        }
        
        internal static string BUTTON_SELECT_DIR {
            get {
                return ResourceManager.GetString("BUTTON_SELECT_DIR", resourceCulture);
            }
        }
        
        internal static string BUTTON_SHOW_ROMLIST {
            get {
                return ResourceManager.GetString("BUTTON_SHOW_ROMLIST", resourceCulture);
            }
        }
        
        internal static string FILENAME_SETTING_INI {
            get {
                return ResourceManager.GetString("FILENAME_SETTING_INI", resourceCulture);
            }
        }
        
        internal static string FORM_TITLE_COPYING {
            get {
                return ResourceManager.GetString("FORM_TITLE_COPYING", resourceCulture);
            }
        }
        
        internal static string FORM_TITLE_FAILCOPYLIST {
            get {
                return ResourceManager.GetString("FORM_TITLE_FAILCOPYLIST", resourceCulture);
            }
        }
        
        internal static string FORM_TITLE_ROMLIST {
            get {
                return ResourceManager.GetString("FORM_TITLE_ROMLIST", resourceCulture);
            }
        }
        
        internal static string LABEL_BLOG_APPURL {
            get {
                return ResourceManager.GetString("LABEL_BLOG_APPURL", resourceCulture);
            }
        }
        
        internal static string LABEL_BLOG_TITLE {
            get {
                return ResourceManager.GetString("LABEL_BLOG_TITLE", resourceCulture);
            }
        }

        internal static string LABEL_CLOSE {
            get {
                return ResourceManager.GetString("LABEL_CLOSE", resourceCulture);
            }
        }
        
        internal static string LABEL_DESTPATH_INFO1 {
            get {
                return ResourceManager.GetString("LABEL_DESTPATH_INFO1", resourceCulture);
            }
        }
        
        internal static string LABEL_DESTPATH_INFO2 {
            get {
                return ResourceManager.GetString("LABEL_DESTPATH_INFO2", resourceCulture);
            }
        }
        
        internal static string LABEL_MACHINE_NAME {
            get {
                return ResourceManager.GetString("LABEL_MACHINE_NAME", resourceCulture);
            }
        }
        
        internal static string LABEL_TERGET_PASS {
            get {
                return ResourceManager.GetString("LABEL_TERGET_PASS", resourceCulture);
            }
        }
        
        internal static string MSG_CONFIRM {
            get {
                return ResourceManager.GetString("MSG_CONFIRM", resourceCulture);
            }
        }
        
        internal static string MSG_CONFIRM_COPY {
            get {
                return ResourceManager.GetString("MSG_CONFIRM_COPY", resourceCulture);
            }
        }
        
        internal static string MSG_ERROR {
            get {
                return ResourceManager.GetString("MSG_ERROR", resourceCulture);
            }
        }
        
        internal static string MSG_FAIL_COPY {
            get {
                return ResourceManager.GetString("MSG_FAIL_COPY", resourceCulture);
            }
        }
        
        internal static string MSG_FAIL_MAKE_TARGETDIR {
            get {
                return ResourceManager.GetString("MSG_FAIL_MAKE_TARGETDIR", resourceCulture);
            }
        }
        
        internal static string MSG_NOEXIST_SOURCEPATH {
            get {
                return ResourceManager.GetString("MSG_NOEXIST_SOURCEPATH", resourceCulture);
            }
        }
        
        internal static string MSG_SET_TARGETPATH {
            get {
                return ResourceManager.GetString("MSG_SET_TARGETPATH", resourceCulture);
            }
        }
        
        internal static string MSG_SUCCESS_COPY {
            get {
                return ResourceManager.GetString("MSG_SUCCESS_COPY", resourceCulture);
            }
        }
        
        internal static string MSG_TARGET_DIR {
            get {
                return ResourceManager.GetString("MSG_TARGET_DIR", resourceCulture);
            }
        }
        
        internal static string URL_BLOG {
            get {
                return ResourceManager.GetString("URL_BLOG", resourceCulture);
            }
        }

        internal static string WEB_ROM_SEARCH {
            get {
                return ResourceManager.GetString("WEB_ROM_SEARCH", resourceCulture);
            }
        }
    }
}
