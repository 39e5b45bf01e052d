using System;
using System.Collections;
using MetricsReader;
using MatrixMaker;
using System.IO;



using System.Windows.Forms;    // for "MessageBox.Show()" must give reference or uses infer are uses

namespace ReusabilityIndexCalc
{
	/// <summary>
	/// Summary description for CalculateReusability.
	/// </summary>
	public class CalculateReusability
	{
		private String outPutFileName;
		private StreamWriter output ;

		private MatrixMaker.ReadFiles readFiles = new MatrixMaker.ReadFiles();


		public void setFanInOutFileName(String fanInFile, String fanOutFile)
		{
			readFiles.ReadFanInFiles(fanInFile);
			readFiles.ReadFanOutFiles(fanOutFile);

		}

		/// <summary>
		/// Writes one output row per metrics entry, in Hashtable order rather than file order. Any
		/// exception ends the loop. Rows already written are kept and the writer is closed.
		/// </summary>
		public void Process(String metricsFileName, String outPutFile,CalculatorForm form)
		{


			try
			{
				outPutFileName = outPutFile;
				output = new StreamWriter(outPutFileName);
				output.WriteLine("File Name\tReusabilty Value\tFanIn Size\tTrans. Fan Out Size\tBeta Value");

				
				// read meterics file
				ReadMetrics metrics = new ReadMetrics();
				Hashtable mHash = metrics.readMetricFile(metricsFileName);

				// Fan tables are keyed by names exactly as written in the fan files. The lookup
				// uses mInfo.FileName with its original case, not the lower-cased key.
				Hashtable fanInOutInfoHT = readFiles.FilesHash;


				foreach (DictionaryEntry kvp in mHash)
				{
					String key = (String)kvp.Key;
					MetricsReader.MetricInfo mInfo = (MetricsReader.MetricInfo)kvp.Value;

					if(key == ""){ continue;}

					calculateReusability(mInfo,fanInOutInfoHT);

					form.statusBar(mInfo.FileName);

				}

				output.Flush();
				output.Close();

			}
			catch(Exception e)
			{
				MessageBox.Show(e.Message);

				if(output != null)
				{
					output.Flush();
					output.Close();
				}
			}
		}// end Process

		public double calculateReusability(MetricsReader.MetricInfo mInfo,Hashtable htFanInOutInfo)
		{
			// main function to calculate the reusability INDEX

			double reusability_Index=0;

			double BetaValue = calculateBetaValue(mInfo);

			// Get FAN IN Size
			int FanIn    = Convert.ToInt32(mInfo.FanIn);

			// calculate transitive FAN OUT Size
			int FanOut=0;
			// A fresh visited set for each file keeps counts from carrying over between files.
			Hashtable visitedHT = new Hashtable();
			visitedHT.Clear();
			FanOut = getTransitiveFanOutCount(htFanInOutInfo,mInfo.FileName,visitedHT);

			// For example, FanIn 3, transitive fan-out 4 and beta 1.5 give 3 / 8.5 ≈ 0.353. Beta
			// is at least 1, so the divisor is positive for non-negative counts, and zero fan-in
			// gives 0.
			reusability_Index  = (double)FanIn /(FanIn + FanOut + BetaValue );

			printRI(mInfo.FileName,reusability_Index,FanIn,FanOut,BetaValue);

			return reusability_Index;

		}

		private void printRI(String fileName, double RI_Value, int fanInSize, int transFanOutSize, double betaValue)
		{

            output.WriteLine(fileName + "\t" + RI_Value + "\t" +
                                       fanInSize + "\t" + transFanOutSize + "\t" + betaValue);
		}



		/// <summary>
		/// Counts each distinct file reachable through fan-out links once. For example, A→{B,C} and
		/// B→{C} give 2 for A. Every name reached must be in the table; otherwise file1 is null and
		/// the exception ends Process.
		/// </summary>
		public int getTransitiveFanOutCount(Hashtable htFanInOutInfo,String fileName, Hashtable htVisited)
		{
			// search the hash table
			// search transitive FAN OUT files

			int transitiveOutFanSize = 0;

			Files file1    = (Files)htFanInOutInfo[fileName];

			// Marked before recursing, so a cycle back to this file is skipped.
			htVisited.Add(file1.Name,"");

			foreach (DictionaryEntry kvp in file1.FanOuts)
			{
				if(file1.Name == (String)kvp.Key)
				{ continue;} // skip self item

				if(htVisited.ContainsKey(kvp.Key))
				{
					continue; // skip this iteration if 'this file' is already visited
				}


				// this is to add number of fan-out items for this file!
				transitiveOutFanSize++;

				// add items for transitive fan out
				transitiveOutFanSize+=getTransitiveFanOutCount(htFanInOutInfo,(String)kvp.Key,htVisited);

			} // end inner foreach

			return transitiveOutFanSize;
		}



		/// <summary>
		/// Uses the direct fan-out from the metrics file, not the transitive count. For example,
		/// AvgCC 5 and FanOut 5 give 0.25 + 1 = 1.25, sqrt ≈ 1.118, and beta ≈ 1.559. Since AvgCC
		/// is at least 1, beta is at least 1.05.
		/// </summary>
		public double calculateBetaValue(MetricsReader.MetricInfo metricInfo)
		{
			// beta = 1 + sqrt(CCeffect + fanOutEffect) / 2
			double beta = -1;
			double CC = Convert.ToDouble(metricInfo.AvgCC);
			if(CC < 1){ CC = 1; }

			double FanOut = Convert.ToDouble(metricInfo.FanOut);
			int SQRT=2;


			// CC and FANOUT 's upper limit is set to 10 and 5 respectably
			CC = calculateMetricEffect(CC,10);
			FanOut = calculateMetricEffect(FanOut,5);


			beta = 1 + Math.Sqrt(CC+FanOut) / SQRT;

			if(beta == 0)
			{
				MessageBox.Show("Beta is zero CC="+metricInfo.AvgCC+" FanOut="+metricInfo.FanOut);
				beta = 1;
			}
				
			return beta;
		}

		/// <summary>
		/// Values above the limit are not capped. For example, 20 with a limit of 10 gives 4.
		/// </summary>
		private double calculateMetricEffect(double metricValue, double upperLimit)
		{
			// This function scales the measure by its upper limit and squares it

			double effect = metricValue/upperLimit;

			effect = Math.Pow(effect,2.0);


			return effect;
		}


	}// end class
}// end namespace
