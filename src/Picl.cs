/*
 * Runs one clipboard input step and one output step in the chosen order. The two-argument
 * constructor uses InOut, so stdin is copied before the clipboard is written out.
 */
namespace picl
{
	public class Picl
	{
		public enum ClipOrder {OutIn, InOut};

		private PiclInput _pi;
		private PiclOutput _po;
		private ClipOrder _co;

		public Picl(PiclInput pi, PiclOutput po) : this(pi, po, ClipOrder.InOut)
		{
		}
		public Picl(PiclInput pi, PiclOutput po, ClipOrder co)
		{
			this._pi = pi;
			this._po = po;
			this._co = co;
		}
		~Picl()
		{
		}
		public void Clip()
		{
			if(_co == ClipOrder.InOut)
			{
				_pi.Exec();
				_po.Exec();
			}
			else
			{
				_po.Exec();
				_pi.Exec();
			}
		}
	}
}
