using System;
using System.Text;
using System.Windows.Forms;
using System.IO;

namespace picl
{
	public class PiclInput
	{
		protected TextReader _input;
		public PiclInput()
		{
			_input = null;
		}
		public PiclInput(TextReader input)
		{
			_input = input;
		}
		~PiclInput()
		{
			//ファイナライザ
			if(_input != null)
			{
				_input.Dispose();
			}
		}
		public virtual void Exec()
		{
			string str = GetInput();

			// Each read line ends with Environment.NewLine, so cutting at the last one drops only
			// the final newline: "a\r\nb\r\n" becomes "a\r\nb". Empty text clears the clipboard.
			str = str.Substring(0,Math.Max(0,str.LastIndexOf(Environment.NewLine)));
			if(str.Length > 0)
				Clipboard.SetText(str);
			else
				Clipboard.Clear();
		}
		protected virtual string GetInput()
		{
			/*
			 * 入力を取得する
			 */
			StringBuilder sb = new StringBuilder(1048576);
			string tmp = "";
			// Reads to the end of input, rewriting every line break as Environment.NewLine.
			while((tmp = _input.ReadLine()) != null)
			{
				sb.AppendLine(tmp);
			}
			
			return sb.ToString();
		}
	}
	internal class PiclAppendInput : PiclInput
	{
		public PiclAppendInput() : base()
		{
		}
		public PiclAppendInput(TextReader input) : base(input)
		{
		}
		~PiclAppendInput()
		{
		}
		public override void Exec()
		{
			string str = "";
			if(Clipboard.ContainsText())
				str = Clipboard.GetText()+Environment.NewLine;

			str += GetInput();

			str = str.Substring(0,Math.Max(0,str.LastIndexOf(Environment.NewLine)));
			if(str.Length > 0)
				Clipboard.SetText(str);
		}
	}
}
