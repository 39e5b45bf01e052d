/*
 * Tests the reusability-index tool at two levels. One test fills in the calculator form and clicks
 * Calculate. It then checks the tab-separated output against values worked out for the bundled
 * sample inputs. The other tests drive the readers and the calculator directly, using small
 * fan-in, fan-out and metrics files written to temporary directories.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MatrixMaker;
using MetricsReader;
using ReusabilityIndexCalc;
using Xunit;

public class CalculatorTests
{
	/// <summary>
	/// Each call makes a fresh, randomly named directory under the system temp path, so tests never
	/// share or overwrite each other's input files.
	/// </summary>
	static string TempDir()
	{
		string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		Directory.CreateDirectory(dir);
		return dir;
	}

	/// <summary>
	/// Writes the lines as a file in dir and returns its full path, ready to hand to a reader.
	/// </summary>
	static string Write(string dir, string name, params string[] lines)
	{
		string path = Path.Combine(dir, name);
		File.WriteAllLines(path, lines);
		return path;
	}

	[Fact]
	public void CalculateWritesOneRowPerSampleFile()
	{
		// The sample .ini inputs are expected to sit next to the test assembly.
		string samples = AppDomain.CurrentDomain.BaseDirectory;
		string output = Path.Combine(TempDir(), "ReusabilityIndex.txt");
		using (CalculatorForm form = new CalculatorForm())
		{
			form.Show();
			form.Controls["FanInFileTB"].Text = Path.Combine(samples, "FanInForEachFile.ini");
			form.Controls["FanOutFileTB"].Text = Path.Combine(samples, "FanOutForEachFile.ini");
			form.Controls["MetrixFileTB"].Text = Path.Combine(samples, "ManyMetrics-CC-LOC-Etc.ini");
			form.Controls["OutputFileTB"].Text = output;
			((Button)form.Controls["CalculateBT"]).PerformClick();
			// The status bar must read "Done" after the click, which shows the run ended before
			// the output file is read below.
			Assert.Equal("Done", form.Controls["statusBar1"].Text);
		}

		string[] lines = File.ReadAllLines(output);
		Assert.Equal("File Name\tReusabilty Value\tFanIn Size\tTrans. Fan Out Size\tBeta Value", lines[0]);
		// Rows are keyed by the file name in the first column, so the order of rows in the output
		// does not matter.
		var rows = lines.Skip(1).Select(l => l.Split('\t')).ToDictionary(r => r[0]);
		Assert.Equal(4, rows.Count);
		// name, index, fan-in, transitive fan-out, beta; util.c has AvgCC 0.5, taken as 1
		AssertRow(rows["main.c"], 0, 0, 3, 1.3202);
		AssertRow(rows["util.c"], 0.4864, 2, 1, 1.1118);
		AssertRow(rows["io.c"], 0.2203, 1, 2, 1.5385);
		AssertRow(rows["log.c"], 0.6452, 2, 0, 1.1);
	}

	static void AssertRow(string[] row, double index, int fanIn, int transFanOut, double beta)
	{
		// Index and beta are compared to four decimal places, while the two counts must match as
		// exact text.
		Assert.Equal(index, double.Parse(row[1]), 4);
		Assert.Equal(fanIn.ToString(), row[2]);
		Assert.Equal(transFanOut.ToString(), row[3]);
		Assert.Equal(beta, double.Parse(row[4]), 4);
	}

	[Fact]
	public void FanListsMergeInEitherOrder()
	{
		string dir = TempDir();
		// The first two lines of each list are headers and must not become keys. The test expects
		// the blank field in a.c's fan-in list to be skipped, and last.c to be dropped because
		// a.c's fan-out count is 1.
		string fanIn = Write(dir, "in.ini", "hdr1.c\t0\t", "hdr2.c\t0\t",
			"a.c\t2\tb.c\t\tc.c\t", "b.c\t0\t");
		string fanOut = Write(dir, "out.ini", "hdr1.c\t0\t", "hdr2.c\t0\t",
			"a.c\t1\tb.c\tlast.c", "b.c\t0\t");

		ReadFiles inFirst = new ReadFiles();
		inFirst.ReadFanInFiles(fanIn);
		inFirst.ReadFanOutFiles(fanOut);
		ReadFiles outFirst = new ReadFiles();
		outFirst.ReadFanOutFiles(fanOut);
		outFirst.ReadFanInFiles(fanIn);

		foreach (ReadFiles read in new[] { inFirst, outFirst })
		{
			Assert.Equal(new[] { "a.c", "b.c" }, read.FilesHash.Keys.Cast<string>().OrderBy(k => k));
			Files a = (Files)read.FilesHash["a.c"];
			Assert.Equal(2, a.fanInSize);
			Assert.Equal(1, a.fanOutSize);
			Assert.Equal(new[] { "b.c", "c.c" }, a.FanIns.Keys.Cast<string>().OrderBy(k => k));
			Assert.Equal(new[] { "b.c" }, a.FanOuts.Keys.Cast<string>());
		}
	}

	[Fact]
	public void MetricsFileIsKeyedByLowerCaseName()
	{
		string dir = TempDir();
		// Thirteen numeric and two text columns come before the file name. The test expects the
		// first column to become FanIn and the fifth AvgCC.
		string row = "1\t2\t3\t4\t5\t6\t7\t8\t9\t10\t11\t12\t13\tf\tg\t";
		// The three-column row and the second file's header line are expected to be left out of
		// the table.
		string first = Write(dir, "m1.ini", row + "Header.c", row + "Main.C", "1\t2\t3\tShort.c");
		string second = Write(dir, "m2.ini", "header", row + "util.c");

		ReadMetrics metrics = new ReadMetrics();
		metrics.readMetricFile(first);
		metrics.readMetricFile(second);

		Hashtable table = metrics.getMetricInfo();
		Assert.Equal(new[] { "main.c", "util.c" }, table.Keys.Cast<string>().OrderBy(k => k));
		MetricInfo main = (MetricInfo)table["main.c"];
		Assert.Equal("Main.C", main.FileName);
		Assert.Equal("1", main.FanIn);
		Assert.Equal("5", main.AvgCC);
	}

	[Fact]
	public void TransitiveFanOutCountsEachFileOnce()
	{
		// A and B point at each other, and C points only at itself.
		string fanOut = Write(TempDir(), "out.ini", "header", "header",
			"A\t2\tB\tC\t", "B\t2\tC\tA\t", "C\t1\tC\t");
		ReadFiles read = new ReadFiles();
		read.ReadFanOutFiles(fanOut);
		CalculateReusability calc = new CalculateReusability();

		// From A, only B and C are counted; A, reached again through B, is not. C's self-loop
		// gives 0.
		Assert.Equal(2, calc.getTransitiveFanOutCount(read.FilesHash, "A", new Hashtable()));
		Assert.Equal(0, calc.getTransitiveFanOutCount(read.FilesHash, "C", new Hashtable()));
	}
}
