using System.Windows.Forms;

namespace AudioCore {
    internal static class AppStartup {
        public static void EnableVisualDefaults() {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
        }
    }
}
