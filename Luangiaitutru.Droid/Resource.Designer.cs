#pragma warning disable 1591

namespace Luangiaitutru.Droid {
	
	
	/// <summary>
	///  Wrapper class around all resources in the project.
	/// </summary>
	public partial class Resource {
		
		static Resource() {
			Android.Runtime.ResourceIdManager.UpdateIdValues();
		}
	}
}
