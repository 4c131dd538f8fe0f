/*
 * Holds one measurement, or several folded together, in an editable form and writes the edits
 * back. Load copies a first measurement in, Merge folds in each further one and blanks every field
 * whose value differs (null for objects, 0 for the integer statuses), and Save applies only the
 * fields still set to each target measurement. Measured values are cloned and their change flags
 * reset on the way in, so edits can be told apart; attachments are matched by file name and
 * extension. IsMultiple decides whether Save replaces a measurement's values and attachments
 * outright or only applies edits and removals.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using DevExpress.XtraEditors.DXErrorProvider;
using PelneNo.Dao;

namespace PelneNo.BussinessObjects
{
    public class MeasurementEdit : BaseEdit<Measurement>
    {

        /// <summary>
        /// Empty by default; Save with several measurements checks it before touching attachments.
        /// </summary>
        public string ownerDirectory = "";

        public MeasurementEdit(Measurement meas) : base(meas) { }

        public override void Load(Measurement meas)
        {
            Date = meas.Date;
            // Instruments go into a new list, so Merge and Save can clear or refill it without
            // changing the measurement's own collection.
            Instruments = new ArrayList();
            foreach (MeasuringInstrument instrument in meas.Instruments) { Instruments.Add(instrument); }
            Inspector = meas.Inspector;
            Supplier = meas.Supplier;
            Report = meas.Report;
            // Inspection and test-operation statuses are held one higher than the measurement's,
            // leaving 0 to mean "differs across merged measurements"; Save subtracts the 1 again.
            // Example: stored status 0 loads as 1 and saves back as 0.
            InspectionStatus = meas.InspectionStatus.Status + 1;
            InspectionNote = meas.InspectionNote;
            TestOperationStatus = meas.TestOperationStatus.Status + 1;
            TestOperationNote = meas.TestOperationNote;
            // MeasurementStatus is held without the offset, yet Merge and Save still treat 0 as no
            // common value.
            MeasurementStatus = meas.MeasurementStatus.Status;
            MeasurementNote = meas.MeasurementNote;
            // The boolean status maps to 1 for false and 2 for true, again keeping 0 for a mixed
            // selection.
            Status = Convert.ToInt32(meas.Status) + 1;
            Note = meas.Note;
            ChangedByUser = meas.ChangedByUser;
            Values = new ArrayList();
            MeasuredValue value;
            foreach (MeasuredValue mValue in meas.Values.Values)
            {
                // Each value is a clone with its change flag cleared, so edits in the form mark
                // only the clone and the measurement's own values stay untouched until Save.
                value = MeasurementDao.Clone(mValue);
                value.ResetChanged();
                Values.Add(value);
            }
            Attachments = new ArrayList();

            foreach (Attachment att in meas.Attachments)
            {
                // Sets OwnerId on the measurement's own attachment objects, which are added to the
                // list without cloning.
                att.OwnerId = meas.Date.ToString();
                Attachments.Add(att);
            }
            // count is reset here and raised by each Merge call.
            count = 1;
        }

        public override void Merge(Measurement meas)
        {
            count++;
            // The date is cleared on every merge, so Save leaves each measurement's own date.
            Date = null;
            if(Report != null && !Report.Equals(meas.Report))
            {
                Report = null;
            }
            if (Inspector != null && !Inspector.Equals( meas.Inspector)) 
            {
                Inspector = null;
            }
            if (Supplier != null && !Supplier.Equals(meas.Supplier))
            {
                Supplier = null;
            }
            int sameCount = 0;
            foreach (MeasuringInstrument instr1 in meas.Instruments)
            {
                foreach (MeasuringInstrument instr2 in Instruments)
                {
                    if (instr1.Equals(instr2))
                    {
                        sameCount++;
                        break;
                    }
                }
            }
            // Keeps the instrument list only when the merged measurement has exactly the current
            // instruments; otherwise it is cleared and Save leaves the instruments of each
            // measurement as they are.
            if(sameCount != Instruments.Count || meas.Instruments.Count != Instruments.Count) {  Instruments.Clear(); }
            // A status of 0 stays 0; otherwise it is kept only while every merged measurement
            // shares it. Example: stored 2 (raw 1) against a measurement with raw status 0
            // compares 2 with 1 and becomes 0.
            if (InspectionStatus != 0 && InspectionStatus != meas.InspectionStatus.Status + 1)
            {
                InspectionStatus = 0;
            }
            if (InspectionNote != null && !InspectionNote.Equals(meas.InspectionNote))
            {
                InspectionNote = null;
            }
            if (TestOperationStatus != 0 && TestOperationStatus != meas.TestOperationStatus.Status + 1)
            {
                TestOperationStatus = 0;
            }
            if (TestOperationNote != null && !TestOperationNote.Equals(meas.TestOperationNote))
            {
                TestOperationNote = null;
            }
            if (MeasurementStatus != 0 &&  MeasurementStatus != meas.MeasurementStatus.Status)
            {
                MeasurementStatus = 0;
            }
            if (MeasurementNote != null && !MeasurementNote.Equals(meas.MeasurementNote))
            {
                MeasurementNote = null;
            }
            if (Status != 0 && Status != Convert.ToInt32(meas.Status) + 1)
            {
                Status = 0;
            }
            if (Note != null && !Note.Equals(meas.Note))
            {
                Note = null;
            }
            if (ChangedByUser != null && !ChangedByUser.Equals(meas.ChangedByUser))
            {
                ChangedByUser = null;
            }
            MeasuredValue mV;
            {
                // Snapshot of the values present before this merge; entries still in it after the
                // loop have no matching key in the merged measurement.
                ArrayList newvalues = new ArrayList(Values);
                {
                        bool isNew = false;

                        foreach (MeasuredValue mValue1 in meas.Values.Values)
                        {
                            isNew = false;
                            foreach (MeasuredValue value in Values)
                            {

                                if (mValue1.Key == value.Key)
                                {
                                    // For a shared key, a differing value or measured flag clears
                                    // the value and a differing limit clears just that limit, so
                                    // only what all merged measurements agree on remains shown.
                                    if (mValue1.Value != value.Value || mValue1.Measured != value.Measured)
                                    {
                                        value.SetValue(null);
                                    }

                                    if (mValue1.LowerLimit != value.LowerLimit)
                                    {
                                        value.LowerLimit = null;
                                    }

                                    if (mValue1.UpperLimit != value.UpperLimit)
                                    {
                                        value.UpperLimit = null;
                                    }
                                    // Clearing the change flag marks the blanked value as
                                    // unedited.
                                    value.ResetChanged();
                                    newvalues.Remove(value);
                                    isNew = true;
                                }
                            }
                            if (!isNew)
                            {
                                // A key only the merged measurement has is added as a clone with
                                // value and limits cleared, since the earlier measurements have no
                                // value for it.
                                mV = MeasurementDao.Clone(mValue1);
                                mV.SetValue(null);
                                mV.SetLimits(null);
                                mV.ResetChanged();
                                Values.Add(mV);
                            }
                        }
                        // Keys missing from the merged measurement lose their value and limits the
                        // same way; values added in this loop are not in the snapshot and stay as
                        // set above.
                        foreach (MeasuredValue value in newvalues)
                        {
                            value.SetLimits(null);
                            value.SetValue(null);
                            value.ResetChanged();
                        }
                 
                    // Attachments of every merged measurement are appended without de-duplication,
                    // each stamped with its own measurement's date as OwnerId.
                    foreach (Attachment file in meas.Attachments)
                    {
                        file.OwnerId = meas.Date.ToString();
                        Attachments.Add(file);
                    }
                }
            }
        }

        public override void Save(Measurement meas)
        {
            // Every field below follows one rule: null or 0 means no common or entered value, and
            // the measurement keeps what it has.
            if (Date != null)
            {
                meas.Date = Convert.ToDateTime(Date);
            }
            if (Report != null)
            {
                // The object properties are cast with as, so a non-null value of another type
                // yields null and clears the measurement's field.
                meas.Report = Report as Report;
            }
            if (Instruments.Count > 0) 
            {
                meas.Instruments.Clear();
                foreach (MeasuringInstrument instr in Instruments)
                {
                    meas.Instruments.Add(instr);  
                } 
            }
            else if (!IsMultiple && Instruments.Count == 0 && meas.Instruments.Count > 0)
            {
                // A single measurement whose instrument list was emptied in the form loses all its
                // instruments.
                meas.Instruments.Clear();
            }
            if (Inspector != null)
            {
                meas.Inspector = Inspector as EngineeringInspector;
            }
            if (Supplier != null)
            {
                meas.Supplier = Supplier as Supplier;
            }
            if (InspectionStatus != 0)
            {
                // Undoes the load offset: form value 3 saves as status 2.
                meas.InspectionStatus = new MeasurementStatus(InspectionStatus - 1);
            }
            if (InspectionNote != null)
            {
               meas.InspectionNote = InspectionNote.ToString();
            }
            if (TestOperationStatus != 0)
            {
                meas.TestOperationStatus = new MeasurementStatus(TestOperationStatus- 1);
            }
            if (TestOperationNote != null)
            {
                meas.TestOperationNote = TestOperationNote.ToString();
            }
            if (MeasurementStatus != 0)
            {
                meas.MeasurementStatus = new MeasurementStatus(MeasurementStatus);
            }
            if (MeasurementNote != null)
            {
                meas.MeasurementNote = MeasurementNote.ToString();
            }
            if (Status != 0)
            {
                // Only 2 maps to true; 1 saves false.
                meas.Status = Status.Equals(2);
            }
            if (Note != null)
            {
                meas.Note = Note.ToString();
            }
            if (ChangedByUser != null)
            {
                meas.ChangedByUser = Convert.ToBoolean(ChangedByUser);
            }
            // save results
            MeasuredValue mV;
            IList table;
            if (!IsMultiple)
            {
                // A single measurement gets its values replaced by fresh clones, so the form's
                // objects stay separate from the saved ones.
                meas.Values.Clear();
                foreach (MeasuredValue mValue in Values)
                {
                    mV = MeasurementDao.Clone(mValue);
                    meas.AddValue(mV);
                }
            }
            else
            {
                foreach (MeasuredValue mValue in Values)
                {
                    // With several measurements, a value present in the target is updated through
                    // UpdateChanged, and a missing key is added only when it was edited in the
                    // form, so unedited blanks from Merge are not copied to measurements lacking
                    // that key.
                    MeasuredValue prevValue = meas.GetValue(mValue.Key);
                    if (prevValue != null)
                    {
                        mValue.UpdateChanged(prevValue);
                    }   
                    else if (mValue.Changed)
                    {
                        meas.AddValue(MeasurementDao.Clone(mValue));
                    }
                    
                }
                // remove deleted
                table = new ArrayList();
                // Keys the form no longer lists are collected first and removed afterwards, so the
                // value collection is not changed while it is being enumerated.
                foreach (MeasuredValue mValue in meas.Values.Values)
                {
                    bool found = false;
                    foreach (MeasuredValue mValue2 in Values)
                    {
                        if(mValue.Key == mValue2.Key)
                        {
                            found = true;
                            break;
                        }
                    }
                    if (!found) { table.Add(mValue.Key); }
                }
                foreach(string key in table)
                {
                    meas.RemoveValue(key);
                }
            }
            // save attachments
            IList attToDelete;
            Attachment fileClone;
            bool edited = false;
            bool isNew;
            {
                  if (IsMultiple)
                    {
                        // Returning here skips the attachment updates and the OnStatusChange call
                        // below.
                        if (ownerDirectory == "") { 
                            return; 
                         }
                        foreach (Attachment file1 in Attachments)
                        {
                            // Only attachments flagged as edited are written: a match by file name
                            // and extension takes the new path, size and modified date, and an
                            // unmatched one is added as a clone.
                            if (file1.IsEdited)
                            {
                                isNew = true;
                                foreach (Attachment file2 in meas.Attachments)
                                {
                                    if (file2.FileName.Equals(file1.FileName) && file2.Extension.Equals(file1.Extension))
                                    {
                                        file2.FilePath = file1.FilePath;
                                        file2.FileSize = file1.FileSize;
                                        file2.ModifiedDate = file1.ModifiedDate;
                                        isNew = false;
                                        break;
                                    }
                                }
                                if (isNew)
                                {
                                    fileClone = AttachmentDao.Clone(file1);
                                    meas.Attachments.Add(fileClone);
                                }
                            }
                        }
                        // Target attachments with no name-and-extension match in the form list are
                        // removed, collected first so the enumerated list is not modified.
                        attToDelete = new ArrayList();
                        foreach (Attachment file2 in meas.Attachments) 
                        {
                            edited = false;
                            foreach (Attachment file1 in Attachments)
                            {

                                if (file2.FileName.Equals(file1.FileName) && file2.Extension.Equals(file1.Extension))
                                {
                                    edited = true;
                                }   
                            }
                            if (!edited)
                            {
                                attToDelete.Add(file2);
                            }
                        }
                        foreach (Attachment file2  in attToDelete)
                        {
                            meas.Attachments.Remove(file2);
                        }
                    }
                      else
                    {
                         // A single measurement takes the form's attachment objects themselves,
                         // not clones.
                         meas.Attachments.Clear();
                         foreach (Attachment file1 in Attachments)
                         {

                            meas.Attachments.Add(file1);
                            
                         }
                     }
                    // Runs once all fields, values and attachments are written.
                    meas.OnStatusChange();
              }
        }

        public override void GetPropertyError(string propertyName, object value, ErrorInfo info)
        {
            // Date is required only for a single measurement, since Merge clears it; the status
            // checks likewise apply only then, while the 4000-character note limit applies in both
            // modes.
            if(!IsMultiple && propertyName == "Date")
            {
                Validator.StringNotEmpty(propertyName, value, info);
            }
            if (!IsMultiple && (propertyName == "Status" || propertyName == "InspectionStatus" || propertyName == "TestOperationStatus"))
            {
                Validator.NotEmpty(propertyName, value, info);
            }
            if (propertyName == "InspectionNote" || propertyName == "TestOperationNote" || propertyName == "MeasurementNote" || propertyName == "Note")
            {
                Validator.MaxLength(propertyName, value, 4000, info);
            }
        }

        #region Properties

        public object Date { get; set; }

        public IList Instruments { get; set; }

        public object Inspector { get; set; }

        public object Supplier { get; set; }

        public int InspectionStatus { get; set; }

        public object InspectionNote { get; set; }

        public int TestOperationStatus { get; set; }

        public object TestOperationNote { get; set; }

        public int MeasurementStatus { get; set; }

        public object MeasurementNote { get; set; }

        public int Status { get; set; }

        public object Note { get; set; }

        public object ChangedByUser { get; set; }

        public object Report { get; set; }

        public IList Values { get; set; }

        public IList Attachments { get; set; }

        #endregion

        public override System.Drawing.Bitmap Icon
        {
            get
            {
                // Status 2 (the boolean true) shows the OK icon; 1 and 0 show the bad icon.
                if (!IsMultiple)
                {
                    if (Status.Equals(2))
                    {
                        return Properties.Resources.iMeasurementOk;
                    }
                    else
                    {
                        return Properties.Resources.iMeasurementBad;
                    }
                }
                else
                {
                    return Properties.Resources.iMeasurementMultiple;
                }

            }
        }

        public override string Text
        {
            get 
            {
                if (!IsMultiple)
                {
                    // Shows the date in short form for a single edit and an empty caption for
                    // several.
                    return String.Format("{0}", Convert.ToDateTime(Date).ToShortDateString());
                }
                else
                {
                    return "";
                }
            }
        }

    }
}
