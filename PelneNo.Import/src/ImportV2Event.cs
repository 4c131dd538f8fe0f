/*
 * Declares the import event delegates; the using brings ImportV16EventArgs in from the differently
 * cased Pelneno.Import namespace.
 */
using System;
using Pelneno.Import;

namespace PelneNo.Import
{
   /// <summary>
   /// Delegate fuggvenyek
   /// </summary>
   public delegate void ImportEventHandler( object sender, ImportV16EventArgs e);
   public delegate void ImportLogHandler( object sender, ImportV16EventArgs e);
   /// <summary>
   /// Progress handlers get plain EventArgs, so no name or log text.
   /// </summary>
   public delegate void ProgressEventHandler(object sender, EventArgs e);
}
