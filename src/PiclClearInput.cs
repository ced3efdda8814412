/*
 * An input step that ignores its reader and empties the clipboard.
 */
using System.Windows.Forms;
using System.IO;

namespace picl
{
	internal class PiclClearInput : PiclInput
	{
		public PiclClearInput(TextReader input) : base()
		{
		}
		~PiclClearInput()
		{
		}
		public override void Exec()
		{
			Clipboard.Clear();
		}
	}
}
