using System;
using System.Data;

namespace BrabeTro
{
    /// <summary>
    /// Typed DataSet of the BrabeTro 1.6 database: ten tables whose first column is the
    /// auto-numbered key. The order and types of tables and columns form the .revize signature.
    /// </summary>
    public partial class brabetroDS : DataSet
    {
        public brabetroDS()
        {
            DataSetName = "brabetroDS";
            Tables.Add(new ZAKAZNIKDataTable());
            Tables.Add(new STROMDataTable());
            Tables.Add(new SPOTREBICDataTable());
            Tables.Add(new MERENIDataTable());
            Tables.Add(new HODNOTYDataTable());
            Tables.Add(new PRISTROJDataTable());
            Tables.Add(new TECHNIKDataTable());
            Tables.Add(new DODAVATELDataTable());
            Tables.Add(new POSTUPYDataTable());
            Tables.Add(new BUFERDataTable());
        }

        public ZAKAZNIKDataTable ZAKAZNIK { get { return (ZAKAZNIKDataTable)Tables["ZAKAZNIK"]; } }
        public STROMDataTable STROM { get { return (STROMDataTable)Tables["STROM"]; } }
        public SPOTREBICDataTable SPOTREBIC { get { return (SPOTREBICDataTable)Tables["SPOTREBIC"]; } }
        public MERENIDataTable MERENI { get { return (MERENIDataTable)Tables["MERENI"]; } }
        public HODNOTYDataTable HODNOTY { get { return (HODNOTYDataTable)Tables["HODNOTY"]; } }
        public PRISTROJDataTable PRISTROJ { get { return (PRISTROJDataTable)Tables["PRISTROJ"]; } }
        public TECHNIKDataTable TECHNIK { get { return (TECHNIKDataTable)Tables["TECHNIK"]; } }
        public DODAVATELDataTable DODAVATEL { get { return (DODAVATELDataTable)Tables["DODAVATEL"]; } }
        public POSTUPYDataTable POSTUPY { get { return (POSTUPYDataTable)Tables["POSTUPY"]; } }
        public BUFERDataTable BUFER { get { return (BUFERDataTable)Tables["BUFER"]; } }

        public abstract class BrabeTroTable<TRow> : DataTable where TRow : DataRow
        {
            protected BrabeTroTable(string name, params object[] columns)
            {
                TableName = name;
                for (int i = 0; i < columns.Length; i += 2)
                    Columns.Add((string)columns[i], (Type)columns[i + 1]);
                Columns[0].AutoIncrement = true;
                // IDs start at 1: 0 stands for "none" (treeParID, spoHodnotyID, spoMereniID).
                Columns[0].AutoIncrementSeed = 1;
                PrimaryKey = new DataColumn[] { Columns[0] };
            }

            public int Count { get { return Rows.Count; } }

            protected override Type GetRowType() { return typeof(TRow); }
        }

        public class ZAKAZNIKDataTable : BrabeTroTable<ZAKAZNIKRow>
        {
            public ZAKAZNIKDataTable() : base("ZAKAZNIK",
                "zakID", typeof(Int32),
                "zakIDText", typeof(String),
                "zakFirma", typeof(String),
                "zakPrijmeni", typeof(String),
                "zakJmeno", typeof(String),
                "zakTitul", typeof(String),
                "zakUlice", typeof(String),
                "zakMesto", typeof(String),
                "zakPsc", typeof(String),
                "zakIco", typeof(String),
                "zakDic", typeof(String),
                "zakTel1", typeof(String),
                "zakTel2", typeof(String),
                "zakTel3", typeof(String),
                "zakTel4", typeof(String),
                "zakTel5", typeof(String),
                "zakFax", typeof(String),
                "zakEmail1", typeof(String),
                "zakEmail2", typeof(String),
                "zakEmail3", typeof(String),
                "zakPozn", typeof(String)) { }

            public ZAKAZNIKRow NewZAKAZNIKRow() { return (ZAKAZNIKRow)NewRow(); }
            public void AddZAKAZNIKRow(ZAKAZNIKRow row) { Rows.Add(row); }
            public ZAKAZNIKRow FindByzakID(int zakID) { return (ZAKAZNIKRow)Rows.Find(zakID); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ZAKAZNIKRow(builder); }
        }

        public class ZAKAZNIKRow : DataRow
        {
            internal ZAKAZNIKRow(DataRowBuilder builder) : base(builder) { }
            public int zakID { get { return (int)this["zakID"]; } set { this["zakID"] = value; } }
            public string zakIDText { get { return (string)this["zakIDText"]; } set { this["zakIDText"] = value; } }
            public string zakFirma { get { return (string)this["zakFirma"]; } set { this["zakFirma"] = value; } }
            public string zakPrijmeni { get { return (string)this["zakPrijmeni"]; } set { this["zakPrijmeni"] = value; } }
            public string zakJmeno { get { return (string)this["zakJmeno"]; } set { this["zakJmeno"] = value; } }
        }

        public class STROMDataTable : BrabeTroTable<STROMRow>
        {
            public STROMDataTable() : base("STROM",
                "treeID", typeof(Int32),
                "treeParID", typeof(Int32),
                "treeZakaznikID", typeof(Int32),
                "treeLeft", typeof(Int32),
                "treeRight", typeof(Int32),
                "treeText", typeof(String),
                "treePozn", typeof(String)) { }

            public STROMRow NewSTROMRow() { return (STROMRow)NewRow(); }
            public STROMRow FindBytreeID(int treeID) { return (STROMRow)Rows.Find(treeID); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new STROMRow(builder); }

            public STROMRow AddSTROMRow(int treeParID, int treeZakaznikID, int treeLeft, int treeRight, string treeText, string treePozn)
            {
                STROMRow row = NewSTROMRow();
                row.ItemArray = new object[] { null, treeParID, treeZakaznikID, treeLeft, treeRight, treeText, treePozn };
                Rows.Add(row);
                return row;
            }
        }

        public class STROMRow : DataRow
        {
            internal STROMRow(DataRowBuilder builder) : base(builder) { }
            public int treeID { get { return (int)this["treeID"]; } set { this["treeID"] = value; } }
            public int treeZakaznikID { get { return (int)this["treeZakaznikID"]; } set { this["treeZakaznikID"] = value; } }
            public int treeLeft { get { return (int)this["treeLeft"]; } set { this["treeLeft"] = value; } }
            public int treeRight { get { return (int)this["treeRight"]; } set { this["treeRight"] = value; } }
        }

        public class SPOTREBICDataTable : BrabeTroTable<SPOTREBICRow>
        {
            public SPOTREBICDataTable() : base("SPOTREBIC",
                "spoID", typeof(Int32),
                "spoIDText", typeof(String),
                "spoStromID", typeof(Int32),
                "spoNazev", typeof(String),
                "spoDruh", typeof(String),
                "spoInvertar", typeof(String),
                "spoVyrcislo", typeof(String),
                "spoRokvyr", typeof(String),
                "spoSkupina", typeof(String),
                "spoDelkasnury", typeof(String),
                "spoJmi", typeof(String),
                "spoJmu", typeof(String),
                "spoJmp", typeof(String),
                "spoTrida", typeof(Byte),
                "spoInterval", typeof(Int32),
                "spoRevizedne", typeof(DateTime),
                "spoRevizenext", typeof(DateTime),
                "spoRevizeOK", typeof(Boolean),
                "spoPostupID", typeof(Byte),
                "spoPozn", typeof(String),
                "spoHodnotyID", typeof(Int32),
                "spoHodnotyOK", typeof(Boolean),
                "spoMereniID", typeof(Int32),
                "spoArchiv", typeof(Boolean))
            {
                // The tree lists only rows with spoArchiv = 0, and the R2051 import never sets it.
                Columns["spoArchiv"].DefaultValue = false;
            }

            public SPOTREBICRow NewSPOTREBICRow() { return (SPOTREBICRow)NewRow(); }
            public void AddSPOTREBICRow(SPOTREBICRow row) { Rows.Add(row); }
            public SPOTREBICRow FindByspoID(int spoID) { return (SPOTREBICRow)Rows.Find(spoID); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new SPOTREBICRow(builder); }
        }

        public class SPOTREBICRow : DataRow
        {
            internal SPOTREBICRow(DataRowBuilder builder) : base(builder) { }
            public int spoID { get { return (int)this["spoID"]; } set { this["spoID"] = value; } }
            public string spoIDText { get { return (string)this["spoIDText"]; } set { this["spoIDText"] = value; } }
            public int spoStromID { get { return (int)this["spoStromID"]; } set { this["spoStromID"] = value; } }
            public bool spoHodnotyOK { get { return (bool)this["spoHodnotyOK"]; } set { this["spoHodnotyOK"] = value; } }
        }

        public class MERENIDataTable : BrabeTroTable<MERENIRow>
        {
            public MERENIDataTable() : base("MERENI",
                "merID", typeof(Int32),
                "merSpotrebicID", typeof(Int32),
                "merDatmer", typeof(DateTime),
                "merDodavatelID", typeof(Byte),
                "merTechnikID", typeof(Byte),
                "merSerNo", typeof(Byte),
                "merRp", typeof(String),
                "merRp10a", typeof(String),
                "merDu10a", typeof(String),
                "merRizol", typeof(String),
                "merIna", typeof(String),
                "merInaDotyk", typeof(String),
                "merIpe", typeof(String),
                "merIpeInv", typeof(String),
                "merIpeDotyk", typeof(String),
                "merIroz", typeof(String),
                "merIrozInv", typeof(String),
                "merIrozDotyk", typeof(String),
                "merPZ", typeof(String),
                "merPC", typeof(String),
                "merIP", typeof(String),
                "merIpeExt", typeof(Boolean),
                "merIrozExt", typeof(Boolean),
                "merPExt", typeof(Boolean),
                "merDone1", typeof(Boolean),
                "merDone2", typeof(Boolean),
                "merDone3", typeof(Boolean),
                "merOk1", typeof(Boolean),
                "merOk2", typeof(Boolean),
                "merOk3", typeof(Boolean),
                "merOk4", typeof(Boolean),
                "merPozn1", typeof(String),
                "merPozn2", typeof(String),
                "merPozn3", typeof(String),
                "merPozn4", typeof(String),
                "merFlagUriso", typeof(String),
                "merFlagPrurez", typeof(String),
                "merHodnotyID", typeof(Int32))
            {
                // The R2051 import sets it only for rows of the measurement table; readers take it as a number.
                Columns["merHodnotyID"].DefaultValue = 0;
            }

            public MERENIRow NewMERENIRow() { return (MERENIRow)NewRow(); }
            public void AddMERENIRow(MERENIRow row) { Rows.Add(row); }
            public MERENIRow FindBymerID(int merID) { return (MERENIRow)Rows.Find(merID); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new MERENIRow(builder); }
        }

        public class MERENIRow : DataRow
        {
            internal MERENIRow(DataRowBuilder builder) : base(builder) { }
            public int merSpotrebicID { get { return (int)this["merSpotrebicID"]; } set { this["merSpotrebicID"] = value; } }
            public int merHodnotyID { get { return (int)this["merHodnotyID"]; } set { this["merHodnotyID"] = value; } }
        }

        public class HODNOTYDataTable : BrabeTroTable<HODNOTYRow>
        {
            public HODNOTYDataTable() : base("HODNOTY",
                "hodID", typeof(Int32),
                "hodRp", typeof(Single),
                "hodRp10a", typeof(Single),
                "hodDu10a", typeof(Single),
                "hodRizol", typeof(Single),
                "hodIL", typeof(Single),
                "hodIT", typeof(Single)) { }

            public HODNOTYRow NewHODNOTYRow() { return (HODNOTYRow)NewRow(); }
            public void AddHODNOTYRow(HODNOTYRow row) { Rows.Add(row); }
            public HODNOTYRow FindByhodID(int hodID) { return (HODNOTYRow)Rows.Find(hodID); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new HODNOTYRow(builder); }
        }

        public class HODNOTYRow : DataRow
        {
            internal HODNOTYRow(DataRowBuilder builder) : base(builder) { }
            public int hodID { get { return (int)this["hodID"]; } set { this["hodID"] = value; } }
            public float hodRp { get { return (float)this["hodRp"]; } set { this["hodRp"] = value; } }
            public float hodRp10a { get { return (float)this["hodRp10a"]; } set { this["hodRp10a"] = value; } }
            public float hodDu10a { get { return (float)this["hodDu10a"]; } set { this["hodDu10a"] = value; } }
            public float hodRizol { get { return (float)this["hodRizol"]; } set { this["hodRizol"] = value; } }
            public float hodIL { get { return (float)this["hodIL"]; } set { this["hodIL"] = value; } }
            public float hodIT { get { return (float)this["hodIT"]; } set { this["hodIT"] = value; } }
        }

        public class PRISTROJDataTable : BrabeTroTable<PRISTROJRow>
        {
            public PRISTROJDataTable() : base("PRISTROJ",
                "prisID", typeof(Int32),
                "prisTyp", typeof(String),
                "prisSerNo", typeof(String),
                "prisCalNo", typeof(String),
                "prisCalExp", typeof(String)) { }

            public PRISTROJRow NewPRISTROJRow() { return (PRISTROJRow)NewRow(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new PRISTROJRow(builder); }
        }

        public class PRISTROJRow : DataRow
        {
            internal PRISTROJRow(DataRowBuilder builder) : base(builder) { }
            public int prisID { get { return (int)this["prisID"]; } set { this["prisID"] = value; } }
            public string prisTyp { get { return (string)this["prisTyp"]; } set { this["prisTyp"] = value; } }
            public string prisSerNo { get { return (string)this["prisSerNo"]; } set { this["prisSerNo"] = value; } }
        }

        public class TECHNIKDataTable : BrabeTroTable<TECHNIKRow>
        {
            public TECHNIKDataTable() : base("TECHNIK",
                "techID", typeof(Int32),
                "techJmeno", typeof(String),
                "techPrijmeni", typeof(String),
                "techEvCislo", typeof(String)) { }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new TECHNIKRow(builder); }
        }

        public class TECHNIKRow : DataRow
        {
            internal TECHNIKRow(DataRowBuilder builder) : base(builder) { }
        }

        public class DODAVATELDataTable : BrabeTroTable<DODAVATELRow>
        {
            public DODAVATELDataTable() : base("DODAVATEL",
                "dodID", typeof(Int32),
                "dodFirma", typeof(String),
                "dodJmeno", typeof(String),
                "dodPrijmeni", typeof(String),
                "dodUlice", typeof(String),
                "dodMesto", typeof(String),
                "dodPSC", typeof(String),
                "dodTelefon", typeof(String),
                "dodICO", typeof(String),
                "dodDIC", typeof(String)) { }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new DODAVATELRow(builder); }
        }

        public class DODAVATELRow : DataRow
        {
            internal DODAVATELRow(DataRowBuilder builder) : base(builder) { }
        }

        public class POSTUPYDataTable : BrabeTroTable<POSTUPYRow>
        {
            public POSTUPYDataTable() : base("POSTUPY",
                "posID", typeof(Int32),
                "posText", typeof(String),
                "posSeqMask", typeof(Int32)) { }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new POSTUPYRow(builder); }
        }

        public class POSTUPYRow : DataRow
        {
            internal POSTUPYRow(DataRowBuilder builder) : base(builder) { }
        }

        public class BUFERDataTable : BrabeTroTable<BUFERRow>
        {
            public BUFERDataTable() : base("BUFER",
                "bufID", typeof(Int32),
                "bufData", typeof(String)) { }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new BUFERRow(builder); }
        }

        public class BUFERRow : DataRow
        {
            internal BUFERRow(DataRowBuilder builder) : base(builder) { }
        }
    }
}
