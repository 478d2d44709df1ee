/*
 * Joins array elements with the delimiter between them.
 */
using System.Text;

public static class StringExtensions {

    public static string ToFormattedString<T>(this T[] arr, string delimiter)
    {
        if (arr.Length == 0)
        {
            return string.Empty;
        }

        StringBuilder builder = new StringBuilder();
        // The loop stops one short so the last element gets no delimiter: {1,2,3} with ", " gives
        // "1, 2, 3".
        for (int i = 0; i < arr.Length - 1; i++)
        {
            builder.Append(arr[i].ToString() + delimiter);
        }
        builder.Append(arr[arr.Length - 1]);
        return builder.ToString();
    }
}
