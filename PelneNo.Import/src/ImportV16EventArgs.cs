using System;

namespace Pelneno.Import
{

   /// <summary>
   /// Carries one import notification: the step or service name plus an optional log text; both
   /// fields are set only in the constructors, so instances never change.
   /// </summary>
   public class ImportV16EventArgs : EventArgs
   {
      // Fields
      private String name;
      private String log_text;
      
      /// <summary>
      /// Az event osztaly konstruktora, ha nincs hozzaszolas
      /// </summary>
      /// <param name="name">Nev, ami a szolgaltatas neve szokott lenni</param>
      public ImportV16EventArgs( String name )
      {
         this.name = name;
         // Empty rather than null, so readers of LogText need no null check when no text was
         // given; the two-argument constructor passes its text through unchecked.
         this.log_text = "";
      }
      
      /// <summary>
      /// Az event osztaly konstruktora
      /// </summary>
      /// <param name="name">Nev, ami a szolgaltatas neve szokott lenni</param>
      /// <param name="text">Hozzaszolas, magyarazat</param>
      public ImportV16EventArgs( String name, String text )
      {
         this.name = name;
         this.log_text = text;
      }
  
      /// <summary>
      /// Hozzaszolas nevenek visszaadasa
      /// </summary>
      public String Name
      {
         get
         {
               return this.name;
         }
      }

      /// <summary>
      /// Hozzaszolas szoveges magyarazatanak visszaadasa
      /// </summary>
      public String LogText
      {
         get
         {
               return this.log_text;
         }
      }
      
      /// <summary>
      /// Nested in this class, so these are separate types from the same-named delegates in
      /// PelneNo.Import.
      /// </summary>
      public delegate void ImportEventHandler( object sender, ImportV16EventArgs e);
      public delegate void ImportLogHandler( object sender, ImportV16EventArgs e);
   }
}
