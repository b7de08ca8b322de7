/// <summary>
/// Applies an XOR with the given key to each character of the text, but returns null when the
/// caller is in a different assembly.
/// </summary>
internal static class StringCoder
{
    public static string SERT(this string text, int key)
    {
        if (System.Reflection.Assembly.GetExecutingAssembly().FullName == System.Reflection.Assembly.GetCallingAssembly().FullName)
        {
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            for (int index = 0; index < text.Length; index++)
            {
                // The char is XORed as an int and then cast back, so only the key's low 16 bits
                // matter. Applying it twice with the same key restores the text.
                builder.Append((char)(text[index] ^ key));
            }
            return builder.ToString();
        }
        return null;
    }
}
