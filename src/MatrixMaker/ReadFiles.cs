/*
 * Reads two tab-separated files, one of fan-in lists and one of fan-out lists, into a single table
 * of Files keyed by name. Each reader skips two header lines, takes the name and size from the
 * first two fields and the linked names from the fields after them. Both readers merge into
 * FilesHash, so they can run in either order. Errors go to a message box, not to the caller.
 */
using System;
using System.Collections;
using System.IO ;
using System.Windows.Forms;



namespace MatrixMaker
{


	/// <summary>
	/// Summary description for ReadFiles.
	/// </summary>
	public class ReadFiles
	{
		public Hashtable FilesHash;

		public ReadFiles()
		{
			FilesHash = new Hashtable();
		}

		public void ReadFanInFiles(String fanInFileName)
		{
			StreamReader inp = null;
			try
			{
				inp = new StreamReader(fanInFileName);
				String line;
				int index = 0;

				while((line = inp.ReadLine()) != null)
				{
					// skip for first two lines
					if(index  < 2)
					{
						index++;
						continue;
					}

					String[] Items = line.Split(new char[] { '\t'});

					Files tempFile = new Files();
					tempFile.Name = Items[0];
					// A line with fewer than two fields or a non-numeric size throws here, and the
					// outer catch then stops reading the rest of the file.
					tempFile.fanInSize = Convert.ToInt32(Items[1]);
					
					Console.WriteLine("\t-Files Name {0}",tempFile.Name); 

					if(Items.Length > 2)
					{
						// Names run from the third field up to but not including the last one; for
						// example "a.c\t3\tb.c\tc.c\t" splits into five fields and adds b.c and
						// c.c.
						for(int i = 2 ; i < Items.Length-1 ; i++)
						{
                            try
                            {
                                Console.WriteLine("\t  Fan In Files {0}: {1}", i, Items[i]);

                                if (Items[i].Length < 1)
                                {
                                    continue;
                                }

                                // Hashtable.Add throws on a repeated name; the inner catch reports
                                // it and moves on to the next field.
                                tempFile.FanIns.Add(Items[i], "");
                            }
                            catch (Exception e)
                            {
                                MessageBox.Show(e.ToString() + "\n\n Dublicate file name:" + Items[i], "ReadFanInFiles");
                            }
						}
					}
					// For a file already added by the other reader, only the fan-in side is
					// replaced, so its fan-out data stays.
					if(FilesHash.ContainsKey(tempFile.Name))
					{
						((Files)FilesHash[tempFile.Name]).fanInSize = tempFile.fanInSize;
						((Files)FilesHash[tempFile.Name]).FanIns = tempFile.FanIns;
					}
					else
					{
						FilesHash.Add(tempFile.Name,tempFile);
					}

				} // end while loop

				inp.Close();

			}
			catch(Exception e)
			{
				if(inp != null)
				{
					inp.Close();
				}
				MessageBox.Show(e.ToString(),"ReadFanInFiles");
			}


		}

		public void ReadFanOutFiles(String fanOutFileName)
		{
			StreamReader inp = null;
			try
			{
				inp = new StreamReader(fanOutFileName);
				String line;
				int index = 0;

				while((line = inp.ReadLine()) != null)
				{
					// skip for first two line
					if(index  < 2)
					{
						index++;
						continue;
					}

					String[] Items = line.Split(new char[] { '\t'});
					Files tempFile = new Files();
					tempFile.Name = Items[0];
					tempFile.fanOutSize = Convert.ToInt32(Items[1]);
					Console.WriteLine("\t-File Name {0}",tempFile.Name);

					if(Items.Length > 2)
					{
						for(int i = 2 ; i < Items.Length-1 ; i++)
						{
                            Console.WriteLine("\t  Fan Out Files {0}: {1}", i, Items[i]);

                            // With no inner catch here, a repeated name ends reading of the rest
                            // of the file through the outer catch.
                            tempFile.FanOuts.Add(Items[i], "");
						}
					}

					if(FilesHash.ContainsKey(tempFile.Name))
					{
						((Files)FilesHash[tempFile.Name]).fanOutSize = tempFile.fanOutSize;
						((Files)FilesHash[tempFile.Name]).FanOuts = tempFile.FanOuts;
					}
					else
					{
						FilesHash.Add(tempFile.Name,tempFile);
					}


				} // end while loop

				inp.Close();

			}
			catch(Exception e)
			{
				if(inp != null)
				{
					inp.Close();
				}
				MessageBox.Show(e.ToString(),"ReadFanOutFiles");
			}


		}


	}
}
