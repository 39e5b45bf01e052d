/*
 * Holds one file's name, its fan-in and fan-out sizes, and the names of the files on each side as
 * hashtable keys.
 */
using System;
using System.Collections;

namespace MatrixMaker
{
	/// <summary>
	/// Summary description for Files.
	/// </summary>
	public class Files
	{
		public String Name;
		public int fanInSize;
		public int fanOutSize;
		public Hashtable FanOuts;
		public Hashtable FanIns;

		public Files()
		{
			// Initialize
			Name = "";
			fanInSize =  fanOutSize = 0;
			FanOuts = new Hashtable();
			FanIns = new Hashtable();

		}



	}
}
