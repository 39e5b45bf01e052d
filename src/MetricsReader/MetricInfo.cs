/*
 * Holds one row of the metrics file as raw text, one field per column, each starting as an empty
 * string so unread fields are never null.
 */
using System;

namespace MetricsReader
{
	/// <summary>
	/// Summary description for MetricInfo.
	/// </summary>
	public class MetricInfo
	{
		/// <summary>
		/// Values stay as strings; any number parsing happens where they are used, so malformed
		/// text passes through here unchecked.
		/// </summary>
		public String FanIn ;
		public String FanOut ;
		public String MaxCC ;
		public String TotalCC ;
		public String AvgCC ;
		public String MaxFunSize ;
		public String AvgFuncSize ;
		public String NumOfFunc ;
		public String SCSize ;          // includes both both workspace items and files
		public String GObjDeclCount ;
		public String TotalLOC ;
        public String ChangeDuration;
        public String ChangeCount;
        public String Fun4MaxCC;
        public String Fun4MaxLOC;
        public String FileName;

		public MetricInfo()
		{
			//
			// Initialize variables.
			//
			FanIn = "";
			FanOut = "";
			MaxCC = "";
			TotalCC = "";
			AvgCC = "";
			MaxFunSize = "";
			AvgFuncSize = "";
			NumOfFunc = "";
			SCSize = "";
			GObjDeclCount = "";
			TotalLOC = "";
            ChangeDuration = "";
            ChangeCount = "";
            Fun4MaxCC = "";
            Fun4MaxLOC = "";
            FileName = "";
		}
	}
}
