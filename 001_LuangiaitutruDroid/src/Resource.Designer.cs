#pragma warning disable 1591

namespace Luangiaitutru.Droid {
	
	
	/// <summary>
	///  Wrapper class around all resources in the project.
	/// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "13.2.2.120")]
	public partial class Resource {
		
		static Resource() {
			Android.Runtime.ResourceIdManager.UpdateIdValues();
		}
	}
}
