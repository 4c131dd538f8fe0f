/*
 * Lists what a document child window must offer to its host. It covers layout persistence, saved
 * and closed state, the file it shows and the NHibernate session factory behind its data. It also
 * declares one parameterless method per menu action: file, edit, print, create, templates,
 * reports, data exchange, CSV and PDF export, import, backup and find. Only the signatures are
 * defined here; what each action does is left to the implementing window.
 */
using NHibernate;
using PelneNo.Enums;
using PelneNo.Components;

namespace PelneNo.Interfaces {
	public interface IDataChildWindow {

		#region Methods

		void LoadLayout();
		void SaveLayout();

		#endregion

		#region Properties

		/// <summary>
		/// Together with CheckSaved, this lets the host ask about unsaved work before it closes or
		/// replaces the window.
		/// </summary>
		bool IsSaved { get; }
		bool IsClosed { get; }

		string SelectedNode { get; set; }
		bool IsMain { get; set; }

		bool CheckSaved();


		/// <summary>
		/// The factory for opening NHibernate sessions on this window's data.
		/// </summary>
		ISessionFactory Factory { get; }

		/// <summary>
		/// Three read-only views of the file the window shows: its folder, its name and its full
		/// path.
		/// </summary>
		string Directory { get; }
		string FileName { get; }
		string FilePath { get; }

		void LoadFile(string file);

		#endregion

		#region Calling by actions

		void ChangeView(ChildFormView newView);
		void ReloadData(); 
		object GetSelectedObject(); 



		#region File

		void FileNew();
		void FileOpen();
		void FileSave();
		void FileSaveAs();
		void FileClose();

		#endregion

		#region Edit
		/// <summary>
		/// One method serves both copy and move, selected by the move argument.
		/// </summary>
		void EditCopy(bool move);
		void EditPaste();
		void EditDelete();
		void EditDeselect();
		void EditSelectAll();
		void EditTableEdit();
		#endregion

		#region Print
		void FilePrint();
		/// <summary>
		/// The flag chooses whether a preview is shown before automatic printing.
		/// </summary>
		void FilePrintAuto(bool showPreview);
		void FilePrintAttachments();
		#endregion

		#region New
		void NewCustomer();
		void NewPlace();
		void NewEquipment();
		void NewMeasurement();
		#endregion

		#region EditTemplateActions
		void EditSaveAsTemplate();
		void EditUpdateFromTemplate();
		void EditTemplates();
		#endregion

		#region EditReports

		void EditReports();

		#endregion

		#region EditObjects

		void EditObjects();

		#endregion

		#region ExpiredRevisions

		void ExpiredRevisions();

		#endregion

		#region Comunicate
		void ReceiveData();
		void SendData();
		void SaveBinaryData();
		void EditMoveToArchive();
        /// <summary>
        /// Both database update actions take the DatabaseUpdateForm they work with as an argument.
        /// </summary>
        void EditUpdateDatabase(DatabaseUpdateForm du);
        void EditUpdateDatabaseTest(DatabaseUpdateForm du);

        #endregion

        #region Export and Import CSV
        void ExportCSV();
		void ExportPDF();
		void ImportCSV();
		#endregion

		#region Import RP and query execution

		void FileImportFromBrabeTro();

		#endregion
		#region backup

		void FileOpenBackup();

		#endregion
		#region backup
		void FileMakeBackup();

		#endregion

		#endregion

		#region Others

		bool IsTableShown();

		#endregion

		#region Find/Filter

		void Find();
		#endregion
	}

}
