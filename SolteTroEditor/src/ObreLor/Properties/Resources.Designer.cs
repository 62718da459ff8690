namespace ObreLor.Properties;

using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Resources;
using Strings;

[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
[DebuggerNonUserCode]
internal class Resources {

	private static ResourceManager resourceManager;
	private static CultureInfo resourceCulture;

	internal Resources() {
	}

	[EditorBrowsable(EditorBrowsableState.Advanced)]
	internal static ResourceManager ResourceStore {
		get {
			if (resourceManager == null) {
				resourceManager = new ResourceManager("SolteTroEditor.Properties.Resources", typeof(Resources).Assembly);
			}
			return resourceManager;
		}
	}

	[EditorBrowsable(EditorBrowsableState.Advanced)]
	internal static CultureInfo Culture {
		get {
			return resourceCulture;
		}
		set {
			resourceCulture = value;
		}
	}

	internal static Bitmap LoadBitmapOne() {
		return (Bitmap)ResourceStore.GetObject(StringTable.GetString18(), resourceCulture);
	}

	internal static Bitmap LoadBitmapTwo() {
		return (Bitmap)ResourceStore.GetObject(StringTable.GetString19(), resourceCulture);
	}
}
