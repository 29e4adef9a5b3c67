// Stand-in for Unity's UI text, with only the member that the game calls.
namespace UnityEngine.UI;

public class Text : Component { public string text; }
