// Stand-in for Unity's UI Text: only its text.
namespace UnityEngine.UI;

public class Text : Component { public string text; }
