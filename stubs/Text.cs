// A plain stand-in for Unity.
namespace UnityEngine.UI;

/// <summary>
/// Unlike Unity's Text, which is a component, this is a plain class made with new.
/// </summary>
public class Text
{
    public string text;
}
