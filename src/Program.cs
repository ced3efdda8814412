/*
 * Entry point of a console tool that copies standard input to the clipboard, appends to it, clears
 * it, or prints it. Main parses the -a, -c, -n and -o flags without regard to case and shows usage
 * on anything else. It then builds a Picl from the flags with createPicl and runs it. Exit code 0
 * means success, and 1 means usage was shown or an error occurred.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Reflection;

namespace picl
{
	class Program
	{
		private enum RetCode {Success = 0, Out = 1};

		/// <summary>
		/// Windows Forms clipboard calls need a single-threaded apartment thread.
		/// </summary>
		[STAThread]
		static int Main(string[] args)
		{
			string[] established = {"a","c","n","o"};
			ParseCommandLine pcl = new ParseCommandLine(args, "-", established, true);
			Hashtable ht = pcl.Parse();

			// This also covers "-?" and any argument without the "-" prefix, since neither is in
			// the established list.
			if(ht.ContainsKey(ParseCommandLine.UNESTABLISHED))
			{
				usage();
				return (int)RetCode.Out;
			}

			Picl picl = createPicl(ht);
			try
			{
				picl.Clip();
				return (int)RetCode.Success;
			}
			catch(Exception ex)
			{
				// Failures print the exception source, type and message, then the argument count.
				Console.Out.WriteLine("("+ex.Source+")("+ex.GetType()+") "+ex.Message);
				Console.Out.WriteLine(args.Length);
				return (int)RetCode.Out;
			}
		}

		/// <summary>
		/// Keys are uppercase because the parser was told to ignore case. Input defaults to copying
		/// stdin, and output defaults to nothing.
		/// </summary>
		private static Picl createPicl(Hashtable ht)
		{
			PiclInput pi = null;
			if(ht.Contains("A"))
			{
				//追加
				pi = new PiclAppendInput(Console.In);
			}
			else if(ht.ContainsKey("N"))
			{
				//入力無し
				pi = new PiclNoInput(Console.In);
			}
			else
			{
				pi = new PiclInput(Console.In);
			}

			PiclOutput po = null; 
			if(ht.ContainsKey("O"))
			{
				po = new PiclOutput(Console.Out);
			}
			else
			{
				po = new PiclNoOutput(Console.Out);
			}

			// -c takes precedence: it replaces whatever -a, -n or -o chose, so "picl -c -o" only
			// clears the clipboard.
			if(ht.ContainsKey("C"))
			{
				//クリア
				pi = new PiclClearInput(Console.In);
				po = new PiclNoOutput(Console.Out);
			}

			return new Picl(pi, po);
		}

		private static string getVersion()
		{
			FileVersionInfo fileVersionInfo = 
				FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);

			return 
				fileVersionInfo.FileMajorPart+"."+
				fileVersionInfo.FileMinorPart+"."+
				fileVersionInfo.FileBuildPart;
		}
		
		private static void usage()
		{
			Console.Out.WriteLine();
			Console.Out.WriteLine("PICL ver "+getVersion());
			Console.Out.WriteLine("標準入力からの入力をクリップボードにコピーします。");
			Console.Out.WriteLine("クリップボードの内容を標準出力に出力することも出来ます。");
			Console.Out.WriteLine();
			Console.Out.WriteLine("picl [オプション]");
			Console.Out.WriteLine("");
			Console.Out.WriteLine("  -? このヘルプを表示します。");
			Console.Out.WriteLine("  -a 標準入力をクリップボードに追加コピーします。");
			Console.Out.WriteLine("  -c クリップボードの内容をクリアします。");
			Console.Out.WriteLine("  -n 標準入力をクリップボードにコピーしません。");
			Console.Out.WriteLine("  -o クリップボードの内容を標準出力に出力します。");
			Console.Out.WriteLine("");
			Console.Out.WriteLine("  ※オプションは大文字小文字を区別しません。");
			Console.Out.WriteLine("");
			Console.Out.WriteLine("例：");
			Console.Out.WriteLine("  dir | picl        dirコマンドの出力をクリップボードにコピーします。");
			Console.Out.WriteLine("  picl -c           クリップボードの内容をクリアします。");
			Console.Out.WriteLine("  picl -n           何もしません。");
			Console.Out.WriteLine("  picl -n -o        クリップボードの内容を標準出力に出力します。");
			Console.Out.WriteLine("  dir | picl -o     dirコマンドの出力をクリップボードにコピーします。");
			Console.Out.WriteLine("                    クリップボードの内容を標準出力に出力します。");
		}
	}
}
