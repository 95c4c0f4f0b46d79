// Stand-in for Unity's UI, not the engine: the text that src/Scripts sets.
namespace UnityEngine.UI;

public class Text : Component {
	public string text;
}
