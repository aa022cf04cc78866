// Stand-in for Unity's UI: the Text the game's HUD writes to.
namespace UnityEngine.UI;

public class Text
{
    public string text;
}
