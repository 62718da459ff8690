namespace AudioCore {
    using System;

    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "17.7.0.0")]
    internal sealed class AppSettings : global::System.Configuration.ApplicationSettingsBase {
        public static AppSettings Default() {
            return defaultInstance;
        }
        private static AppSettings defaultInstance = ((AppSettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new AppSettings())));
    }

    internal sealed class MemoryHelpers {
        internal static ref T1 OffsetRef<T0, T1>(ref T0 source, int elementOffset)
            =>  ref global::System.Runtime.CompilerServices.Unsafe.Add(ref global::System.Runtime.CompilerServices.Unsafe.As<T0, T1>(ref source), elementOffset);
    }
}
