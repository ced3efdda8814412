/*
 * An input step that ignores its reader and does nothing.
 */
using System.Windows.Forms;
using System.IO;

namespace picl
{
	public class PiclNoInput : PiclInput
	{
		public PiclNoInput(TextReader input) : base()
		{
		}
		~PiclNoInput()
		{
		}
		public override void Exec()
		{
		}
	}
}
