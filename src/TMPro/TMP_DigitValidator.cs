namespace TMPro
{
    [System.Serializable]
    public class TMP_DigitValidator : TMP_InputValidator
    {
        //custom text input validation function that only allows digits.
        public override char Validate(ref string text, ref int pos, char ch)
        {
            // Only ASCII digits are accepted, and the caret advances past the inserted character.
            if (ch >= '0' && ch <= '9')
            {
                ++pos;
                return ch;
            }
            
            // Returning char 0 rejects the keystroke and leaves pos unchanged.
            return (char)0;
        }
    }
}
