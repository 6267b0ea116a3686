/*
 * Records, for each log column, the longest text seen, its length and the row index where it
 * appeared, as filled by LogSet.Fill to size display columns.
 */
namespace Utils.Logs
{
	public struct ColumnsSize
	{
		public int DateIndex;
		public int DateLength;
		public string DateValue;

		public int TypeIndex;
		public int TypeLength;
		public string TypeValue;

		public int TitleIndex;
		public int TitleLength;
		public string TitleValue;

		public int MessageIndex;
		public int MessageLenth;
		public string MessageValue;

		/// <summary>
		/// Index -1 with length 0 means no row has been measured yet.
		/// </summary>
		public void SetDefaultValues()
		{
			DateIndex = -1;
			DateLength = 0;
			DateValue = "";

			TypeIndex = -1;
			TypeLength = 0;
			TypeValue = "";

			TitleIndex = -1;
			TitleLength = 0;
			TitleValue = "";

			MessageIndex = -1;
			MessageLenth = 0;
			MessageValue = "";
		}
	}
}
