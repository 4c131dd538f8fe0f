/*
 * Two small types. Report gives each report layout a random .repx file name under a Reports
 * folder, along with a display name, a private flag and created and modified times.
 * MeasurementStatus holds a MeasurementStatusType, set from an int or from two flags, and reports
 * whether the measurement is done and whether it passed.
 */
using System;
using System.IO;
using PelneNo.Interfaces;

namespace PelneNo.Dao {
    public class Report : IVersionedObject {
		
        /// <summary>
        /// FullPath builds its own literal path and does not read this constant, so changing the
        /// constant does not change FullPath.
        /// </summary>
        public const string Directory = @"\Reports";
        protected int id;
        protected bool isPrivate;
        protected DateTime createdDate;
        protected DateTime modifiedDate;

        protected string name = "";
        protected string filePath = "";

        public Report () {
            createdDate = modifiedDate = DateTime.Now;
            // Every new Report gets a fresh random file name as soon as it is constructed.
            GetNewFilePath();
        }

        public virtual string GetNewFilePath() {
            // Path.GetRandomFileName returns an eight-character name, a dot and a three-character
            // extension, so the result looks like "x3k2ab9q.t1w.repx".
            filePath = Path.GetRandomFileName() + ".repx";
            return filePath;
        }

        #region Properties

        public virtual int uid {
            get { return id; }
        }

        public virtual string Name {
            set { name = value; }
            get { return name; }
        }

        public virtual string FilePath {
            set { filePath = value; }
            get { return filePath; }
        }

        public virtual bool IsPrivate {
            set { isPrivate = value; }
            get { return isPrivate; }
        }

        public virtual string FullPath {
            // The path starts with a backslash and has no drive or base folder in front of it.
            get { return @"\Reports\" + filePath; }
        }

        public virtual string Text {
            get {
                // Formats the creation date, not ModifiedDate, as a short date in the current
                // culture, after the name.
                string text = string.Format("{0} [{1:d}]", Name, createdDate);
                return text;
            }
        }

        #endregion

        #region Overrides

        public override string ToString() {
            // Private reports get a trailing " *" after the text.
            return Text + (IsPrivate?" *":"");
        }

        #endregion

        #region IVersionedObject Members

        public virtual DateTime CreatedDate {
            get {
                return createdDate;
            }
            set {
                createdDate = value;
            }
        }

        public virtual DateTime ModifiedDate {
            get {
                return modifiedDate;
            }
            set {
                modifiedDate = value;
            }
        }

        #endregion
    }
}

namespace PelneNo.Dao {
    public class MeasurementStatus {
        protected MeasurementStatusType status;

        #region Constructors

        public MeasurementStatus() {
            status = MeasurementStatusType.NotFinished;
        }

        public MeasurementStatus(int intStatus)
            : this() {
            Status = intStatus;
        }

        #endregion

        #region Properties

        public virtual int Status {
            // Casting an int to an enum does not throw, so any int, with or without a named
            // member, is stored as given.
            set {
                try {
                    status = (MeasurementStatusType)value;
                } catch {
                    status = MeasurementStatusType.NotFinished;
                }
            }
            get { return (int)status; }
        }

        public virtual bool Done {
            // Every positive stored value counts as done.
            get { return (int)status > 0; }
        }

        public virtual bool Ok {
            get { return status == MeasurementStatusType.Ok; }
        }

        #endregion

        public static MeasurementStatus Parse(bool done, bool status) {
            int i = Convert.ToInt32(done);
            // i is 1 only when done is true, so the value is 0 when not done, whatever status is.
            // Done with status false gives (1+0)*1 = 1, and done with status true gives (1+1)*1 =
            // 2.
            return new MeasurementStatus((i + Convert.ToInt32(status)) * i);
        }
    }
}
