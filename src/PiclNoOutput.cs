/*
 * An output step that ignores its writer and leaves the clipboard unread.
 */
using System.Windows.Forms;
using System.IO;

namespace picl
{
	public class PiclNoOutput : PiclOutput
	{
		public PiclNoOutput(TextWriter output) : base()
		{
		}
		~PiclNoOutput()
		{
		}
		public override void Exec()
		{
		}
	}
}
