namespace Dual.Framework.Common.LambdaTranslator
{
	/// <summary>
	/// Formats names and values for the WHERE text; values become parameter names, never literals.
	/// </summary>
	internal static class FormatHelper
	{
		internal static string WrapInBrackets(string name)
		{
			return "[" + name + "]";
		}

		/// <summary>
		/// The parameter name for the value at that position ("@p0", "@p1", ...), or NULL for a
		/// null value.
		/// </summary>
		internal static string FormatDbValue(object value, int index)
		{
			if (value == null)
				return "NULL";

			return "@p" + index;
		}
	}
}
