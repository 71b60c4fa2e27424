/*
 * Formats digits typed into a TextMeshPro input as a phone number in the form (ddd) ddd-dddd and
 * rejects any other character. Validate looks only at the current text length. The loop runs from
 * 0 up to that length, and only the case equal to the length appends to text, adding the bracket,
 * space or dash that belongs at that point. Each case reached also sets pos, so the caret ends at
 * the value set by the last case run.
 */
using UnityEngine;

namespace TMPro
{
    [System.Serializable]
    public class TMP_PhoneNumberValidator : TMP_InputValidator
    {
        public override char Validate(ref string text, ref int pos, char ch)
        {
            Debug.Log("Trying to validate...");
            
            //Testea que sea numero
            if (ch < '0' || ch > '9')
            {
                // A non-digit returns the null character and leaves text and pos unchanged.
                return '\0';
            }

            int characterCount = text.Length;
            
            // Example: "(555" has length 4, so case 4 appends ") 5", giving "(555) 5" with pos 7.
            // From empty text, typing 5 gives "(5" with pos 2.
            for (int i = 0; i < characterCount + 1; i++)
            {
                switch (i)
                {
                    case 0:
                        if (i == characterCount)
                            text = "(" + ch;
                        pos = 2;
                        break;
                    // Typing from empty text never produces lengths 1, 4, 5 or 9. These cases
                    // handle text left after a deletion, such as "(" or "(555) 555".
                    case 1:
                        if (i == characterCount)
                            text += ch;
                        pos = 2;
                        break;
                    case 2:
                        if (i == characterCount)
                            text += ch;
                        pos = 3;
                        break;
                    case 3:
                        if (i == characterCount)
                            text += ch + ") ";
                        pos = 6;
                        break;
                    case 4:
                        if (i == characterCount)
                            text += ") " + ch;
                        pos = 7;
                        break;
                    case 5:
                        if (i == characterCount)
                            text += " " + ch;
                        pos = 7;
                        break;
                    case 6:
                        if (i == characterCount)
                            text += ch;
                        pos = 7;
                        break;
                    case 7:
                        if (i == characterCount)
                            text += ch;
                        pos = 8;
                        break;
                    case 8:
                        if (i == characterCount)
                            text += ch + "-";
                        pos = 10;
                        break;
                    case 9:
                        if (i == characterCount)
                            text += "-" + ch;
                        pos = 11;
                        break;
                    case 10:
                        if (i == characterCount)
                            text += ch;
                        pos = 11;
                        break;
                    case 11:
                        if (i == characterCount)
                            text += ch;
                        pos = 12;
                        break;
                    case 12:
                        if (i == characterCount)
                            text += ch;
                        pos = 13;
                        break;
                    case 13:
                        if (i == characterCount)
                            text += ch;
                        pos = 14;
                        break;
                    // At length 14 or more, no case appends, so text stays the same and pos ends
                    // at 14 from case 13. The character is still returned.
                    default:
                        continue;
                }
            }
            
            return ch;
        }
    }
}
