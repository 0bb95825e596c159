/*
 * Maps message keys to English texts; GetString throws KeyNotFoundException for an unknown key.
 */
using System.Collections.Generic;

namespace Syladex
{
	// The player's texts, by key.
	public static class Localization
	{
		static Dictionary<string, string> texts = new()
		{
			{ "message_NoRepeat", "The same part can't be dropped twice in a row!" },
		};

		public static string GetString(string key) => texts[key];
	}
}
