/*
 * Reversibly scrambles a string with a repeating key, then Base64-encodes it. Encode adds the key
 * character at the same index, modulo 256, to each input character and Base64-encodes the result's
 * UTF-8 bytes. Decode undoes the Base64 and UTF-8 steps, then subtracts the same key character.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

public class VigenereCipher
{
    public static string Encode(string input, string key)
    {
        List<char> outputList = new List<char>();
        for (int i = 0; i < input.Length; i++)
        {
            // The key repeats through the input, so it must be non-empty because the index is
            // taken modulo its length.
            var ka = key[i % key.Length];
            var c = (char)((input[i] + ka) % 256);
            outputList.Add(c);
        }
        return Convert.ToBase64String((new UTF8Encoding()).GetBytes(outputList.ToArray()));
    }

    public static string Decode(string input, string key)
    {
        input = (new UTF8Encoding()).GetString(Convert.FromBase64String(input));

        List<char> builder = new List<char>();

        for (int i = 0; i < input.Length; i++)
        {
            var ka = key[i % key.Length];
            // Adding 256 keeps the value non-negative: 131 shifted back by 66 gives (256 + 65) %
            // 256 = 65.
            char c = (char)((256 + (input[i] - ka)) % 256);
            builder.Add(c);
        }
        return string.Join(string.Empty, builder.Select(v => v.ToString()).ToArray());
    }
}
