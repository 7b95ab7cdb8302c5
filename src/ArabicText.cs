/*
 * Static helper that passes text through ArabicFixer.Fix with fixed flags; it does not read the
 * two inspector fields.
 */
using ArabicSupport;
using UnityEngine;

public class ArabicText : MonoBehaviour
{
    public static string DoArabicFix(string text)
    {
		return ArabicFixer.Fix(text, true, false);
    }

    public bool hinduNumbers;
    public bool tashkeel = true;
}
