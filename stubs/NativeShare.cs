// Stand-in for the native share sheet plugin: records what would be shared; opens nothing.
using System.Collections.Generic;

public class NativeShare
{
	public string body, filePath, subject;

	public static List<NativeShare> shared = new List<NativeShare>();

	public static void Share(string body, string filePath, string url, string subject, string mimeType, bool chooser, string chooserText)
	{
		shared.Add(new NativeShare { body = body, filePath = filePath, subject = subject });
	}
}
