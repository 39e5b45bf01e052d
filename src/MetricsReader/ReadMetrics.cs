/*
 * Loads a tab-separated metrics file into a table of MetricInfo rows keyed by lower-cased file
 * name. readMetricFile fills the same table that getMetricInfo returns, so repeated reads add to
 * one table.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;

namespace MetricsReader
{
	/// <summary>
	/// Summary description for ReadMetrics.
	/// </summary>
	public class ReadMetrics
	{
		private Hashtable metricInfoHT;
		public ReadMetrics()
		{
			metricInfoHT = new Hashtable();
		}

		public Hashtable getMetricInfo()
		{
			return metricInfoHT;
		}

		/// <summary>
		/// Skips one header line, drops lines with fewer than 16 fields and ignores any fields past
		/// the sixteenth.
		/// </summary>
		public Hashtable readMetricFile(String metricFileName)
		{
			StreamReader inp = null;
			try
			{
				inp = new StreamReader(metricFileName);
				String line;

				int index=0;
				
				while((line = inp.ReadLine()) != null)
				{
					// skip first line
					if(index < 1)
					{
						index++;
						continue;
					}

					String[] lineArray = line.Split(new char[] { '\t'});

					// initialize object
					MetricInfo tempMetric = new MetricInfo();

					// do not add empty metric line
					if(lineArray.Length < 16)
					{
						continue;
					}
					// assiggn values
					tempMetric.FanIn = lineArray[0];
					tempMetric.FanOut = lineArray[1];
					tempMetric.MaxCC = lineArray[2];
					tempMetric.TotalCC = lineArray[3];
					tempMetric.AvgCC = lineArray[4];
					tempMetric.MaxFunSize = lineArray[5];
					tempMetric.AvgFuncSize = lineArray[6];
					tempMetric.NumOfFunc = lineArray[7];
					tempMetric.SCSize = lineArray[8];
					tempMetric.GObjDeclCount = lineArray[9];
					tempMetric.TotalLOC = lineArray[10];
                    tempMetric.ChangeDuration = lineArray[11];
                    tempMetric.ChangeCount = lineArray[12];
                    tempMetric.Fun4MaxCC = lineArray[13];
                    tempMetric.Fun4MaxLOC = lineArray[14];
                    tempMetric.FileName = lineArray[15];

                    String fName = tempMetric.FileName.ToLower();

					// The key is lower-cased but FileName keeps its case; a repeated name throws
					// here, and the catch ends reading while keeping the rows added so far.
					metricInfoHT.Add(fName,tempMetric);

				} // end while loop

				inp.Close();



			}
			catch(Exception e)
			{
				if(inp != null)
				{
					inp.Close();
				}
				MessageBox.Show(e.ToString());
			}
			// Returned even after an error, so the caller may get a partly filled or empty table.
			return metricInfoHT;
		}


	}
}
