/*
 * Input validators for TextMeshPro fields. Each receives the current text, caret position and
 * typed character, edits text and pos itself, and returns either the character or the null
 * character. The digit validator appends only 0 to 9. The phone validator builds the (NNN)
 * NNN-NNNN shape, inserting the bracket, space and dash based on the current text length.
 */
using UnityEngine;

namespace TMPro
{
    [System.Serializable]
    // Digit Validator - Only allows the characters 0 to 9.
    public class TMP_DigitValidator : TMP_InputValidator
    {
        public override char Validate(ref string text, ref int pos, char ch)
        {
            // A digit is appended at the end and the caret moves one past it. Anything else
            // returns the null character and leaves text and pos untouched.
            if (ch >= '0' && ch <= '9') {
                text += ch;
                pos += 1;
                return ch;
            }
            
            return (char)0;
        }
    }

    [System.Serializable]
    // Phone Number Validator - Used to validate US 10 digit US Phone Numbers.
    public class TMP_PhoneNumberValidator : TMP_InputValidator
    {
        // (NNN) NNN-NNNN
        public override char Validate(ref string text,  ref int pos, char ch)
        {
            Debug.Log("Trying to validate...");

            // Non-digits are refused before any formatting happens.
            if (ch < '0' || ch > '9')
            {
                return (char)0;
            }

            int length = text.Length;

            // The loop acts only when i equals the current length, so exactly one case appends,
            // and pos ends at the value set on that last pass.
            for (int i = 0; i < length + 1; i++)
            {
                switch (i) // Current character position.
                {
                    // Example: empty text plus '5' becomes "(5" with pos 2. At length 3 the next
                    // digit also adds ") ", giving "(555) " with pos 6.
                    case 0: // 1st Number
                        if (i == length)
                            text += "(" + ch;
                        pos = 2;
                        break;
                    case 1: // 2nd Number
                        if (i == length)
                            text += ch;
                        pos = 2;
                        break;
                    case 2: // 3rd Number
                        if (i == length)
                            text += ch;
                        pos = 3;
                        break;
                    case 3: // Closing parentheses
                        if (i == length)
                            text += ch + ") ";
                        pos = 6;
                        break;
                    // Cases 4, 5 and 9 cover text that stops just before a separator, such as
                    // "(555", and add the missing separator before the digit.
                    case 4:
                        if (i == length)
                            text += ") " + ch;
                        pos = 7;
                        break;
                    case 5: // Space
                        if (i == length)
                            text += " " + ch;
                        pos = 7;
                        break;
                    case 6:
                        if (i == length)
                            text += ch;
                        pos = 7;
                        break;
                    case 7:
                        if (i == length)
                            text += ch;
                        pos = 8;
                        break;
                    case 8:
                        if (i == length)
                            text += ch + "-";
                        pos = 10;
                        break;
                    case 9:
                        if (i == length)
                            text += "-" + ch;
                        pos = 11;
                        break;
                    case 10:
                        if (i == length)
                            text += ch;
                        pos = 11;
                        break;
                    case 11:
                        if (i == length)
                            text += ch;
                        pos = 12;
                        break;
                    case 12:
                        if (i == length)
                            text += ch;
                        pos = 13;
                        break;
                    // The fourteenth character completes "(555) 123-4567". At length 14 or more no
                    // case matches and nothing is appended, yet ch is still returned.
                    case 13:
                        if (i == length)
                            text += ch;
                        pos = 14;
                        break;
                }
            }

            return ch;
        }
    }
}
