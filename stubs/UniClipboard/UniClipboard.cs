// Stand-in for the UniClipboard plugin (the system clipboard): keeps the text and prints it.
using System;

public static class UniClipboard
{
    public static string Text { get; private set; }

    public static void SetText(string str)
    {
        Text = str;
        Console.WriteLine($"Clipboard: {str}");
    }
}
