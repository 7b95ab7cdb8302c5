// Stand-in for the ArabicSupport plug-in: Fix returns the text in right-to-left display order.
// Joining the letters into their presentation forms is left out.
using System;

namespace ArabicSupport
{
	public static class ArabicFixer
	{
		public static string Fix(string str, bool showTashkeel, bool useHinduNumbers)
		{
			char[] chars = str.ToCharArray();
			Array.Reverse(chars);
			return new string(chars);
		}
	}
}
