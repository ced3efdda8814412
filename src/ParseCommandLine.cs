/*
 * Turns command-line arguments into a table of single-letter option flags and checks each one
 * against an allowed list. When case is ignored, the constructor uppercases both lists, so the
 * keys come out uppercase.
 */
using System;
using System.Collections;

namespace picl
{
	public class ParseCommandLine
	{
		public static string UNESTABLISHED = "unestablished";

		private string[] _args;
		private string _spec;
		private string[] _established;
		private bool _ignoreCase;

		public ParseCommandLine(string[] args, string spec, string[] established, bool ignoreCase)
		{
			_spec = spec;
			_args = (string[])args.Clone();
			_established = (string[])established.Clone();

			_ignoreCase = ignoreCase;
			if(_ignoreCase)
				toUpper();
		}
		~ParseCommandLine()
		{
		}
		public Hashtable Parse()
		{
			Hashtable ht = new Hashtable();

			foreach(string val in _args)
			{
				// Only the character after the prefix counts, so "-ab" sets just "a". A bare "-"
				// or any argument without the prefix stops parsing and sets UNESTABLISHED.
				if(val.Length > 1 && val.Substring(0,1) == _spec)
				{
					if(!isEstablished(val.Substring(1,1)))
					{
						ht[ParseCommandLine.UNESTABLISHED] = true;
						break;
					}
					ht[val.Substring(1,1)] = true;
				}
				else
				{
					ht[ParseCommandLine.UNESTABLISHED] = true;
					break;
				}
			}

			return ht;
		}

		private void toUpper()
		{
			for(int i=0;i<_args.Length;i++)
				_args[i] = _args[i].ToUpper();

			for(int i=0;i<_established.Length;i++)
				_established[i] = _established[i].ToUpper();
		}

		private bool isEstablished(String opt)
		{
			return Array.IndexOf(_established, opt) >= 0;
		}
	}
}
