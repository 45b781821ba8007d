/* Stand-in for TextMesh Pro: the text, dropdown and input validator types that src/ uses, with
 * no drawing.
 */
using UnityEngine;

namespace TMPro
{
    public abstract class TMP_InputValidator
    {
        public abstract char Validate(ref string text, ref int pos, char ch);
    }

    public class TextMeshProUGUI : MonoBehaviour
    {
        public string text = "";
    }

    public class TMP_Dropdown : MonoBehaviour
    {
        public int value;
    }
}
