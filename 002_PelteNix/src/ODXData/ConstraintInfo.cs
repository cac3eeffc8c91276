#region Using

using System;
using AS.Logging;
using PelteNix.Tools;

#endregion

namespace PelteNix.ODXData
{
	/// <summary>
	/// Information über in ODX-Daten gefundene Probleme
	/// </summary>
	public class ConstraintInfo
	{
		#region Properties
		
		private readonly ODXConstraints.Validity validity;
		/// <summary>
		/// Brennstufe (Warning, Failure)
		/// </summary>
		public ODXConstraints.Validity Validity { get { return validity; } }
		

		private readonly ODXConstraints.CheckPoint checkPoint;
		/// <summary>
		/// Check-Stelle, die die Information erzeugt hat (Constraints, Fallbacks)
		/// </summary>
		public ODXConstraints.CheckPoint CheckPoint { get { return checkPoint; } }


		private readonly string constrScaleLabel;
		/// <summary>
		/// Label der ConstrScale, wenn die Information über eine ConstrScale erzeugt wurde
		/// </summary>
		public string ConstrScaleLabel { get { return constrScaleLabel; } }


		private readonly string text;
		/// <summary>
		/// Text, meist Label der ConstrScale
		/// </summary>
		public string Text { get { return text; } }
		
		#endregion

		#region Konstruktoren

		/// <summary>
		/// Konstruktor für ConstrScale
		/// </summary>
		/// <param name="validity">Brennstufe</param>
		/// <param name="constrScaleLabel">Label der ConstrScale</param>
		public ConstraintInfo(ODXConstraints.Validity validity, string constrScaleLabel)
		{
			this.validity = validity;
			this.checkPoint = ODXConstraints.CheckPoint.CONSTR_SCALE;
			this.constrScaleLabel = constrScaleLabel;
			this.text = (String.IsNullOrEmpty(constrScaleLabel)) ? "<unbenannte ConstrScale>" : constrScaleLabel;
		}


		/// <summary>
		/// Konstruktor für Fallback
		/// </summary>
		/// <param name="validity">Brennstufe</param>
		/// <param name="checkPoint">Check-Stelle</param>
		/// <param name="text">erzeugender Text</param>
		public ConstraintInfo(ODXConstraints.Validity validity, ODXConstraints.CheckPoint checkPoint, String text)
		{
			this.validity = validity;
			this.checkPoint = checkPoint;
			this.constrScaleLabel = null;
			this.text = text;
		}
		#endregion

		#region Methoden

		/// <summary>
		/// Gibt die Info als kurzen Text zurück
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			return validity + "," + checkPoint + "," + text;
		}
		#endregion
	}
}
