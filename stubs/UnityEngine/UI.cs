// Stand-in for the Unity engine: the UI components the scripts read and write.
namespace UnityEngine.UI {

	public class Text : MonoBehaviour {
		public string text = "";
	}

	public class Toggle : MonoBehaviour {
		public bool isOn;
	}
}
