/*
 * Gives a fixed width value for each digit character and the colon.
 */
namespace Last_Move.Helpers
{
    class NumbersHelpers
    {
        public static int GetNumberWidth(string name)
        {
            // Only single-character names match. Anything else, including "10" or an empty string,
            // returns 0, so callers look up each character separately; "1" and ":" give 16 and 13.
            switch (name)
            {
                case "0":
                    return 37;
                case "1":
                    return 16;
                case "2":
                    return 51;
                case "3":
                    return 35;
                case "4":
                    return 38;
                case "5":
                    return 42;
                case "6":
                    return 39;
                case "7":
                    return 40;
                case "8":
                    return 40;
                case "9":
                    return 38;
                case ":":
                    return 13;
                default:
                    return 0;
            }
        }
    }
}
