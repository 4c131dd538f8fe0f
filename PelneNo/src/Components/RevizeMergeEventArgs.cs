using System;

namespace PelneNo.Components {
  /// <summary>
  /// Obsahuje data pro událost při merge dat.
  /// </summary>
  public partial class RevizeMergeEventArgs : EventArgs {

    /// <summary>
    /// Inicializuje novou instanci třídy RevizeMergeEventArgs.
    /// </summary>
    /// <param name="obj">Pole s aktuálně studovanými objekty.</param>
    /// <param name="msg">Zpráva, která se má zobrazit jako informace o studovaných objektech.</param>
    public RevizeMergeEventArgs(object[] obj, RevizeMergeMessage msg) {
      // The array is stored as given, not copied, so later changes by the caller show through
      // Objects.
      this.Objects = obj;
      this.Message = msg;
    }

    /// <summary>
    /// Vrací nebo nastavuje pole s aktuálně studovanými objekty.
    /// </summary>
    public object[] Objects { get; set; }

    /// <summary>
    /// Vrací nebo nastavuje informační text o objektech.
    /// </summary>
    public RevizeMergeMessage Message { get; set; }
  }

}
