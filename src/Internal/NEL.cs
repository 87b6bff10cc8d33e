namespace Nevron.Nov.Internal
{
	/// <summary>
	/// Hidden strings. Placeholder: returns the hidden string unchanged; there is no decoder.
	/// </summary>
	internal static class NEL
	{
		public static string Get(string hidden)
		{
			return hidden;
		}
	}
}
