/*
 * Turns selected customers, places and equipment into a tagged binary export, held in one fixed
 * buffer and then saved to a file. MakeBinaryData first calls MakeSelectionTree, which clones each
 * selected item together with its chain of parent places and its owning customer. Chains that
 * belong to the same customer are merged by place name through checkInsertData and
 * checkInsertPlace. MakeBinaryData then writes the templates, each customer with its nested places
 * and equipment, and the inspectors, opening every block with a tag byte and closing it with that
 * byte plus 0xF0. Text fields go out as a tag, code page 1250 bytes and a 0x00 terminator. bufPos
 * and the tree, cell and equipment counters are shared instance state, reset by each export that
 * has a selection, so SaveFile, GetBinDataLength, GetBinaryData and GetCntr report on the last
 * such MakeBinaryData run.
 */
using System;
using System.IO;
using System.Collections;
using System.Text;
using System.Windows.Forms;
using NHibernate;
using NHibernate.Criterion;
using PelneNo.Dao;



namespace PelneNo.Components
{
    /// <summary>
    /// Třída pro export dat do binární podoby v souboru .EXP
    /// </summary>
    class RevexBinaryExport
    {       
        /// <summary>
        /// Fixed 2,100,000-byte output buffer reused by every export. buffPosCheck throws before
        /// any write past index 2,099,999, so the whole export must fit. Bytes past the current
        /// length keep whatever an earlier, longer export left there.
        /// </summary>
        private byte[] buff = new byte[2100000];
        /// <summary>
        /// Extra byte that insertTemplateStringToData writes right after the tag, so fields written
        /// through it are one byte longer than ordinary fields.
        /// </summary>
        private byte templateChar = 0x18;
        /// <summary>
        /// Selects which optional fields are exported. It is never null after the constructor, but
        /// its per-section settings may be null, and each make method then replaces them with a
        /// default object.
        /// </summary>
        private ConnectionTransferSettings connectionDataSetting;

        /// <summary>
        /// Index of the last byte written, not a count. The first byte goes to index 0 directly and
        /// every later write pre-increments this value, so the data length is bufPos + 1.
        /// </summary>
        private int bufPos;
        /// <summary>
        /// Number of equipment records written in this export, templates included; in demo mode
        /// checkEquipmentsData stops adding equipment once this reaches 10.
        /// </summary>
        private int eqCnt;

        /// <summary>
        /// Counts tree nodes written: the two template wrapper nodes, each customer, each place and
        /// each inspector.
        /// </summary>
        private int cntTree;
        /// <summary>
        /// Counts field records written, in most places only when a field actually produced bytes;
        /// a user-value name/value pair counts once.
        /// </summary>
        private int cntCell;

        public RevexBinaryExport(ConnectionTransferSettings sett)
        {
            connectionDataSetting = sett;
            // A null settings object is replaced by a default one, so the make methods can read
            // connectionDataSetting without a null check.
            if (connectionDataSetting == null)
            {
                connectionDataSetting = new ConnectionTransferSettings();
            }
        }

        /// <summary>
        /// Returns the live buffer, not a copy sized to the data. Callers must read only the first
        /// GetBinDataLength() bytes, and a later MakeBinaryData overwrites the contents.
        /// </summary>
        public byte[] GetBinaryData()
        {
            return buff;
        }

        /// <summary>
        /// Byte count of the current export, because bufPos indexes the last byte written; before
        /// any export it returns 1.
        /// </summary>
        public int GetBinDataLength()
        {
            return bufPos + 1;
        }

        /// <summary>
        /// Hands back the tree and cell counters of the last export through the ref parameters;
        /// their incoming values are ignored.
        /// </summary>
        public void GetCntr(ref int tree, ref int cell)
        {
            cell = cntCell;
            tree = cntTree;
        }

        /// <summary>
        /// Merges a customer (c) into the list or, when c is null, merges a single place chain
        /// (plIn) for the customer whose Id is custID. The first list entry with the same Id
        /// receives the incoming roots, with places matched by Name down four levels and equipment
        /// matched by Id. At every level, an unmatched incoming child is attached only if the
        /// existing place holds no equipment, and an existing childless place gets whatever
        /// equipment of the incoming place it lacks. Below the fourth level nothing further is
        /// merged.
        /// </summary>
        private void checkInsertData(ref IList cust, Customer c, string custID, Place plIn)
        {
            // Without a customer object, both a customer Id and a place are needed; otherwise
            // there is nothing to merge and the call does nothing.
            if (c == null)
            {
                if (custID.Equals("") || plIn == null)
                {
                    return;
                }
            }

            foreach (Customer cu in cust)
            {
                // Only the first customer with a matching Id is merged into, and the method
                // returns after it, so this path never adds a second list entry with the same Id.
                if (cu.Id.Equals(c == null ? custID : c.Id))
                {
                    PlaceCollection roots;
                    if (c != null)
                        roots = c.RootPlaces;
                    else
                    {   
                        // Wraps the lone place in a collection so both call shapes share the
                        // matching loop below.
                        roots = new PlaceCollection();
                        roots.Add(plIn);
                    }
                    foreach (Place p in roots)
                    {
                        // Stays true when no existing root has this name; the whole incoming root
                        // with its subtree is then added to the customer at the end.
                        bool newp = true;
                        foreach (Place pc in cu.RootPlaces)
                        {
                            if (pc.Name.Equals(p.Name))
                            {
                                newp = false;

                                // Second level: each child of the incoming root is matched by Name
                                // against the children of the existing root with the same name.
                                foreach (Place chl in p.Childs)
                                {
                                    bool newchl = true;
                                    foreach (Place chlc in pc.Childs)
                                    {
                                        if (chlc.Name.Equals(chl.Name))
                                        {
                                            newchl = false;

                                            // Third level, with the same name matching as the
                                            // level above.
                                            foreach (Place chlcs in chl.Childs)
                                            {
                                                bool newchls = true;
                                                foreach (Place chlchsc in chlc.Childs)
                                                {
                                                    if (chlchsc.Name.Equals(chlcs.Name))
                                                    {
                                                        newchls = false;

                                                        // Fourth level: a matched place only receives the
                                                        // equipment it lacks, and its own children are not
                                                        // compared any further.
                                                        foreach (Place chlchscs in chlcs.Childs)
                                                        {
                                                            bool newLeaf = true;
                                                            foreach (Place chlchscc in chlchsc.Childs)
                                                            {
                                                                if (chlchscc.Name.Equals(chlchscs.Name))
                                                                {
                                                                    newLeaf = false;
                                                                    if (chlchscs.Equipments.Count > 0)
                                                                    {
                                                                        foreach (Equipment eq in chlchscs.Equipments)
                                                                        {
                                                                            bool newEq = true;
                                                                            // Equipment is compared by Id, so an item already
                                                                            // under the existing place is not added twice.
                                                                            foreach (Equipment eqe in chlchscc.Equipments)
                                                                            {
                                                                                if (eq.Id.Equals(eqe.Id))
                                                                                {
                                                                                    newEq = false;
                                                                                    break;
                                                                                }
                                                                            }
                                                                            if (newEq)
                                                                            {
                                                                                chlchscc.AddEquipment(eq);
                                                                            }
                                                                        }
                                                                    }
                                                                    break;
                                                                }
                                                            }
                                                            // An unmatched fourth-level place is attached only
                                                            // when the existing third-level place holds no
                                                            // equipment, so a place that already holds equipment
                                                            // gets no children from here. Otherwise, if that
                                                            // existing place is childless, it receives the
                                                            // incoming third-level place's equipment instead.
                                                            if (newLeaf && (chlchsc.Equipments.Count == 0))
                                                            {
                                                                chlchsc.AddChild(chlchscs);
                                                            }
                                                            else if ((chlchsc.Childs.Count == 0) && (chlcs.Equipments.Count > 0))
                                                            {
                                                                foreach (Equipment eq in chlcs.Equipments)
                                                                {
                                                                    bool newEq = true;
                                                                    foreach (Equipment eqe in chlchsc.Equipments)
                                                                    {
                                                                        if (eq.Id.Equals(eqe.Id))
                                                                        {
                                                                            newEq = false;
                                                                            break;
                                                                        }
                                                                    }
                                                                    if (newEq)
                                                                    {
                                                                        chlchsc.AddEquipment(eq);
                                                                    }
                                                                }
                                                            }
                                                        }

                                                        newchls = false;

                                                        // After the children are handled, a childless
                                                        // existing third-level place also takes any
                                                        // equipment of the incoming one that it lacks; the
                                                        // Id check keeps a repeat of the branch above from
                                                        // adding duplicates.
                                                        if (chlchsc.Childs.Count == 0)
                                                        {
                                                            if (chlcs.Equipments.Count > 0)
                                                            {
                                                                foreach (Equipment eq in chlcs.Equipments)
                                                                {
                                                                    bool newEq = true;
                                                                    foreach (Equipment eqf in chlchsc.Equipments)
                                                                    {
                                                                        if (eq.Id.Equals(eqf.Id))
                                                                        {
                                                                            newEq = false;
                                                                            break;
                                                                        }
                                                                    }
                                                                    if (newEq)
                                                                    {
                                                                        chlchsc.AddEquipment(eq);
                                                                    }
                                                                }
                                                            }
                                                        }
                                                        break;
                                                    }
                                                }
                                                // Same rule one level up: an unmatched third-level
                                                // place is attached only when the existing
                                                // second-level place has no equipment.
                                                if (newchls && (chlc.Equipments.Count == 0))
                                                {
                                                    chlc.AddChild(chlcs);
                                                }
                                                else if ((chlc.Childs.Count == 0) && (chl.Equipments.Count > 0))
                                                {
                                                    foreach (Equipment eq in chl.Equipments)
                                                    {
                                                        bool newEq = true;
                                                        foreach (Equipment eqe in chlc.Equipments)
                                                        {
                                                            if (eq.Id.Equals(eqe.Id))
                                                            {
                                                                newEq = false;
                                                                break;
                                                            }
                                                        }
                                                        if (newEq)
                                                        {
                                                            chlc.AddEquipment(eq);
                                                        }
                                                    }
                                                }
                                            }

                                            newchl = false;

                                            // A childless existing second-level place takes the
                                            // missing equipment of the incoming one.
                                            if ((chlc.Childs.Count == 0) && (chl.Equipments.Count > 0))
                                            {
                                                foreach (Equipment eq in chl.Equipments)
                                                {
                                                    bool newEq = true;
                                                    foreach (Equipment eqe in chlc.Equipments)
                                                    {
                                                        if (eq.Id.Equals(eqe.Id))
                                                        {
                                                            newEq = false;
                                                            break;
                                                        }
                                                    }
                                                    if (newEq)
                                                    {
                                                        chlc.AddEquipment(eq);
                                                    }
                                                }
                                            }
                                            break;
                                        }
                                    }
                                    // An unmatched second-level place is attached to the existing
                                    // root only when that root holds no equipment. A childless
                                    // root that does hold equipment gets the incoming root's
                                    // equipment instead.
                                    if (newchl && (pc.Equipments.Count == 0))
                                    {
                                        pc.AddChild(chl);
                                    }
                                    else if ((pc.Childs.Count == 0) && (p.Equipments.Count > 0))
                                    {
                                        foreach (Equipment eq in p.Equipments)
                                        {
                                            bool newEq = true;
                                            foreach (Equipment eqe in pc.Equipments)
                                            {
                                                if (eq.Id.Equals(eqe.Id))
                                                {
                                                    newEq = false;
                                                    break;
                                                }
                                            }
                                            if (newEq)
                                            {
                                                pc.AddEquipment(eq);
                                            }
                                        }
                                    }
                                }

                                newp = false;

                                // A matched root that has no children takes the incoming root's
                                // missing equipment.
                                if ((pc.Childs.Count == 0) && (p.Equipments.Count > 0))
                                {
                                    foreach (Equipment eq in p.Equipments)
                                    {
                                        bool newEq = true;

                                        foreach (Equipment eqe in pc.Equipments)
                                        {
                                            if (eq.Id.Equals(eqe.Id))
                                            {
                                                newEq = false;
                                                break;
                                            }
                                        }
                                        if (newEq)
                                        {
                                            pc.AddEquipment(eq);
                                        }
                                    }
                                }
                                break;
                            }

                        }
                        // No existing root had this name, so the incoming root and everything
                        // under it joins the customer.
                        if (newp)
                        {
                            cu.AddPlace(p);
                        }
                    }
                    return;
                }
            }
            // Reached only when no customer with the same Id exists. When called with c null and a
            // custID that is not in the list, nothing is added here.
            if (c != null)
                cust.Add(c);
        }

        /// <summary>
        /// Vytvoří výběr jako seznam zákazníků se vloženými stromy pro daný seznam uzlů.
        /// </summary>
        /// <param name="rNodesSelection">seznam vybraných uzlů</param>
        /// <returns>seznam zákazníků se vloženými stromy</returns>
        public IList MakeSelectionTree(IList rNodesSelection, ISession s)
        {
            // Holds the owner Id only when the owner could not be cloned. The chain is then merged
            // into a customer already in the list instead of adding a new one.
            string custId = "";
            // Result list of cloned customers, each holding only the selected branches, built up
            // by the merge helpers as the nodes are processed.
            IList customers = new ArrayList();
            foreach (RevizeNode node in rNodesSelection)
            {
                // Lets Windows Forms process pending messages between nodes, so the UI keeps
                // responding during a long selection.
                Application.DoEvents();
                switch (node.Entity)
                {
                    case RevizeNodeType.Customer:
                        // A whole customer is cloned from the loaded entity and merged; if the
                        // same customer appeared earlier, its roots are merged by name into the
                        // earlier clone.
                        Customer c = CustomerDao.Clone(BrabeTroDao<Customer>.Load(node.Uid), true);
                        checkInsertData(ref customers, c, "", null);
                        continue;
                    case RevizeNodeType.Place:
                        Customer cus = null;

                        // Two clones of the selected place are made. first (flag true) is the
                        // clone placed into the tree; next (cloned from first with flag false) is
                        // where the upward walk starts.
                        Place first = PlaceDao.Clone(BrabeTroDao<Place>.Load(node.Uid), true);

                        Place next = PlaceDao.Clone(first, false);

                        // If cloning the owner throws, the message goes to the console and the
                        // owner's Id is kept, so that checkInsertPlace can merge the chain into a
                        // listed customer.
                        try
                        {
                            cus = CustomerDao.Clone(first.Owner, false);
                            custId = "";
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine(ex.Message);
                            custId = first.Owner.Id;
                            cus = null;
                        }
                        Place tmp = null;
                        bool nexsto = false;
                        // Climbs to the top, cloning each parent and hanging the chain built so
                        // far under it; the walk reads Parent on each clone and stops at a clone
                        // without one. Example: place C under B under A gives A' > B' > first,
                        // with next ending at A'.
                        while (next.Parent != null)
                        {
                            tmp = PlaceDao.Clone(next.Parent, false);
                            // On the first step next is still first's clone and shares its name,
                            // so first itself is attached. nexsto then keeps any later ancestor
                            // with the same name from taking first again.
                            if (first.Name.Equals(next.Name) && !nexsto)
                            {
                                nexsto = true;
                                tmp.AddChild(first);
                            }
                            else
                            {
                                tmp.AddChild(next);
                            }

                            next = tmp;
                        }

                        // For a root place no step ran and nexsto is false, so first itself
                        // becomes the customer's root; otherwise the top of the built chain does.
                        if (cus != null)
                        {
                            if (first.Name.Equals(next.Name) && !nexsto)
                            {
                                nexsto = true;
                                cus.AddPlace(first);
                            }
                            else
                            {
                                cus.AddPlace(next);
                            }
                            checkInsertData(ref customers, cus, "", null);
                        }
                        else
                        {
                            // Without a cloned owner, the chain is merged into the listed customer
                            // whose Id is custId. If that customer is not yet in the list, the
                            // place is left out.
                            checkInsertPlace(nexsto ? next : first, ref customers, custId);
                        }

                        continue;
                    case RevizeNodeType.Equipment:
                        // The loaded entity is kept separately; only its clone (flag true) is
                        // placed into the export tree.
                        Equipment stable = BrabeTroDao<Equipment>.Load(node.Uid);
                        Equipment equipment = EquipmentDao.Clone(stable, true);
                        Customer cu = null;

                        // Same fallback as for places: if the owner cannot be cloned, its Id is
                        // kept and cu stays null.
                        try
                        {
                            cu = CustomerDao.Clone(equipment.Location.Owner, false);
                            custId = "";
                        }
                        catch
                        {
                            custId = equipment.Location.Owner.Id;
                            cu = null;
                        }
                        // The NHibernate session is reconnected if needed before the location and
                        // its parents are cloned below.
                        if (!s.IsConnected)
                        {
                            s.Reconnect();
                        }
                        // The equipment's location is cloned and given the equipment, then the
                        // same upward walk as for places builds root > ... > location > equipment.
                        Place place = PlaceDao.Clone(equipment.Location, false);
                        place.AddEquipment(equipment);
                        Place tmpp = null;
                        while (place.Parent != null)
                        {
                            tmpp = PlaceDao.Clone(place.Parent, false);
                            tmpp.AddChild(place);
                            place = tmpp;

                        }
                        if (cu != null)
                        {
                            cu.AddPlace(place);
                            checkInsertData(ref customers, cu, "", null);
                        }
                        else
                        {
                            // Without a cloned owner, the chain goes through checkInsertData with
                            // the owner Id. It merges into a listed customer and adds nothing when
                            // that Id is not listed.
                            checkInsertData(ref customers, null, custId, place);
                        }

                        continue;
                }
            }

            return customers;
        }

        /// <summary>
        /// Merges a place chain into the customer whose Id is custId, matching places by Name down
        /// four levels. Unlike checkInsertData, it merges no equipment and does not check whether
        /// existing places hold equipment. At each level it returns once the first name match has
        /// been handled, which covers a chain built with one child per level, and it attaches
        /// unmatched incoming children to the existing place. When no customer has that Id the
        /// place is dropped; when no root matches, the whole chain becomes a new root.
        /// </summary>
        private void checkInsertPlace(Place place, ref IList customers, string custId)
        {
            foreach (Customer cu in customers)
            {
                if (cu.Id.Equals(custId))
                {
                    foreach (Place pc in cu.RootPlaces)
                    {
                        if (pc.Name.Equals(place.Name))
                        {
                            foreach (Place chl in place.Childs)
                            {
                                foreach (Place chlc in pc.Childs)
                                {
                                    if (chlc.Name.Equals(chl.Name))
                                    {
                                        foreach (Place chlcs in chl.Childs)
                                        {
                                            foreach (Place chlchsc in chlc.Childs)
                                            {
                                                if (chlchsc.Name.Equals(chlcs.Name))
                                                {
                                                    foreach (Place chlchscs in chlcs.Childs)
                                                    {
                                                        foreach (Place chlchscc in chlchsc.Childs)
                                                        {
                                                            // The selected fourth-level place already exists by
                                                            // name, so nothing is added and the merge ends.
                                                            if (chlchscc.Name.Equals(chlchscs.Name))
                                                            {
                                                                return;
                                                            }
                                                        }
                                                        chlchsc.AddChild(chlchscs);
                                                    }
                                                    return;
                                                }
                                            }
                                            chlc.AddChild(chlcs);
                                        }
                                        return;
                                    }
                                }
                                pc.AddChild(chl);
                            }
                            return;
                        }
                    }
                    // No root of this customer has the chain's root name, so the chain becomes a
                    // new root.
                    cu.AddPlace(place);
                    return;
                }
            }
        }

        /// <summary>
        /// Builds the selection tree and serialises it into buff. The output is an opening 0x01, an
        /// optional template block wrapped as a customer holding one place, one block per merged
        /// customer, a closing 0xF1, and then an inspector section between 0x07 and 0xF7. Every
        /// element of templates must be an EquipmentTemplate, and each one is reloaded by uid
        /// before it is written.
        /// </summary>
        public void MakeBinaryData(
            IList rSelectedNodes,
            IList templates,
            EngineeringInspector insp, ISession s)
        {
            IList customers = MakeSelectionTree(rSelectedNodes, s);
            // An empty selection writes nothing, templates included, and leaves the buffer,
            // position and counters of any earlier export untouched; SaveFile and GetBinDataLength
            // then describe that earlier state.
            if ((customers == null) || (customers.Count == 0))
            {
                return;
            }

            // Counters and position restart for every export; with bufPos at 0, the next
            // buffPosCheck writes at index 1.
            eqCnt = 0;
            bufPos = 0;
            cntCell = 0;
            cntTree = 0;

            // The first byte is written at index 0 without buffPosCheck; every later write
            // advances bufPos first.
            buff[bufPos] = 0x01;
            if (templates.Count > 0)
            {
                buff[buffPosCheck()] = 0x02;
                // The template group is written like a customer (tag 0x30) holding one place (tag
                // 0x20), both named templates with the templateChar byte before the text, and each
                // adds one tree node.
                insertTemplateStringToData(0x30, "templates", 31);
                cntTree = cntTree + 1;
                buff[buffPosCheck()] = 0x03;
                insertTemplateStringToData(0x20, "templates", 31);
                cntTree = cntTree + 1;

                foreach (EquipmentTemplate equipm in templates)
                {
                    // Each template goes through the same base writer as equipment. The demo limit
                    // is not checked here, but eqCnt still counts these records.
                    EquipmentTemplate et = BrabeTroDao<EquipmentTemplate>.Load(equipm.uid);
                    buff[buffPosCheck()] = 0x04;
                    makeEquipmentTemplateData(et);
                    makeEquipmentBaseData(et);
                    buff[buffPosCheck()] = 0xF4;
                    eqCnt++;
                }
                buff[buffPosCheck()] = 0xF3;
                buff[buffPosCheck()] = 0xF2;
            }
            foreach (Customer c in customers)
            {
                buff[buffPosCheck()] = 0x02;
                makeCustData(c);
                // A customer without roots still gets its 0x02 ... 0xF2 block with its own fields.
                if (c.RootPlaces.Count > 0)
                {
                    checkPlacesData(c.RootPlaces, !(insp == null));
                }
                buff[buffPosCheck()] = 0xF2;
            }

            buff[buffPosCheck()] = 0xF1;
            buff[buffPosCheck()] = 0x07;

            IList ins;
            // With no inspector given, every inspector returned by FindAllPublic is exported;
            // otherwise only the given one is.
            if (insp == null)
            {
                ins = EngineeringInspectorDao.FindAllPublic();
            }
            else
            {
                ins = new ArrayList();
                ins.Add(insp);
            }
            foreach (EngineeringInspector inspector in ins)
            {
                cntTree = cntTree + 1;
                buff[buffPosCheck()] = 0x08;
                makeInspectorData(inspector);
                buff[buffPosCheck()] = 0xF8;
            }
            buff[buffPosCheck()] = 0xF7;
        }

        /// <summary>
        /// Advances bufPos and returns the new index to write at, throwing before the increment
        /// could pass the last index. Example: with bufPos at 2,099,998 it returns 2,099,999, and
        /// the next call throws, reporting the length, position and cells used. Every write after
        /// index 0 must go through here, or bufPos and the data length drift apart.
        /// </summary>
        private int buffPosCheck()
        {
            if (bufPos >= buff.Length - 1)
            {
                throw new Exception("Binary data overflow. " +
                    "Length = " + buff.Length + " " +
                    "Position = " + bufPos + " " +
                    "Cells used = " + cntCell);
            }

            return ++bufPos;
        }

        /// <summary>
        /// Up to three inspector fields, each counted as a cell only when non-empty.
        /// </summary>
        private void makeInspectorData(EngineeringInspector ei)
        {
            if (insertStringToData(0x70, ei.FirstName, 40)) cntCell = cntCell + 1;
            if (insertStringToData(0x71, ei.SecondName, 40)) cntCell = cntCell + 1;
            if (insertStringToData(0x72, ei.LicenseNumber, 25)) cntCell = cntCell + 1;
        }

        /// <summary>
        /// Writes the customer fields allowed by the transfer settings; a missing customer section
        /// in the settings is replaced by defaults.
        /// </summary>
        private void makeCustData(Customer c)
        {
            ConnectionCustomerSetting cfg = connectionDataSetting.TransferCustomer;
            if (cfg == null)
            {
                cfg = new ConnectionCustomerSetting();
            }

            // The Id is written without a settings check and always counts as a tree node, even
            // when it is empty and therefore not written.
            insertStringToData(0x30, c.Id, 32); cntTree = cntTree + 1;
            if (cfg.Firm && insertStringToData(0x31, c.Firm, 40)) cntCell = cntCell + 1;
            if (cfg.FirstName && insertStringToData(0x32, c.FirstName, 40)) cntCell = cntCell + 1;
            if (cfg.SecondName && insertStringToData(0x33, c.SecondName, 40)) cntCell = cntCell + 1;
            if (cfg.ICO && insertStringToData(0x34, c.ICO, 40)) cntCell = cntCell + 1;
            if (cfg.DIC && insertStringToData(0x35, c.DIC, 40)) cntCell = cntCell + 1;
            // Address and Contact are read only when their flag is set, because the && stops
            // before the call.
            if (cfg.Street && insertStringToData(0x36, c.Address.Street, 40)) cntCell = cntCell + 1;
            if (cfg.City && insertStringToData(0x37, c.Address.City, 40)) cntCell = cntCell + 1;
            if (cfg.Postcode && insertStringToData(0x38, c.Address.Postcode, 40)) cntCell = cntCell + 1;
            if (cfg.Telephone && insertStringToData(0x39, c.Contact.Telephone, 40)) cntCell = cntCell + 1;
            if (cfg.Fax && insertStringToData(0x3A, c.Contact.Fax, 40)) cntCell = cntCell + 1;
            if (cfg.Email && insertStringToData(0x3B, c.Contact.Email, 40)) cntCell = cntCell + 1;
            if (cfg.Note && insertStringToData(0x3C, c.Note, 40)) cntCell = cntCell + 1;

            if (cfg.UserValues)
            {
                // Up to nine user-value pairs go out under the tag pairs 0x3D/0x3E to 0x4D/0x4E,
                // and later values are not exported. The single | calls both inserts even when the
                // name was written, and the pair counts as one cell if either part produced bytes.
                // Example: name Room with an empty value gives only the name record and one cell.
                if ((c.UserValues.Count > 0) &&
                    (insertStringToData(0x3D, ((UserValue)c.UserValues[0]).Name, 19) |
                    insertStringToData(0x3E, ((UserValue)c.UserValues[0]).Value, 19)))
                {
                 ++  cntCell;
                }

                if ((c.UserValues.Count > 1) &&
                    (insertStringToData(0x3F, ((UserValue)c.UserValues[1]).Name, 19) |
                    insertStringToData(0x40, ((UserValue)c.UserValues[1]).Value, 19)))
                {
                 ++  cntCell;
                }

                if ((c.UserValues.Count > 2) &&
                    (insertStringToData(0x41, ((UserValue)c.UserValues[2]).Name, 19) |
                    insertStringToData(0x42, ((UserValue)c.UserValues[2]).Value, 19)))
                {
                 ++  cntCell;
                }

                if ((c.UserValues.Count > 3) &&
                    (insertStringToData(0x43, ((UserValue)c.UserValues[3]).Name, 19) |
                    insertStringToData(0x44, ((UserValue)c.UserValues[3]).Value, 19)))
                {
                 ++  cntCell;
                }

                if ((c.UserValues.Count > 4) &&
                    (insertStringToData(0x45, ((UserValue)c.UserValues[4]).Name, 19) |
                    insertStringToData(0x46, ((UserValue)c.UserValues[4]).Value, 19)))
                {
                 ++  cntCell;
                }

                if ((c.UserValues.Count > 5) &&
                    (insertStringToData(0x47, ((UserValue)c.UserValues[5]).Name, 19) |
                    insertStringToData(0x48, ((UserValue)c.UserValues[5]).Value, 19)))
                {
                 ++  cntCell;
                }

                if ((c.UserValues.Count > 6) &&
                    (insertStringToData(0x49, ((UserValue)c.UserValues[6]).Name, 19) |
                    insertStringToData(0x4A, ((UserValue)c.UserValues[6]).Value, 19)))
                {
                 ++  cntCell;
                }

                if ((c.UserValues.Count > 7) &&
                    (insertStringToData(0x4B, ((UserValue)c.UserValues[7]).Name, 19) |
                    insertStringToData(0x4C, ((UserValue)c.UserValues[7]).Value, 19)))
                {
                 ++  cntCell;
                }

                if ((c.UserValues.Count > 8) &&
                    (insertStringToData(0x4D, ((UserValue)c.UserValues[8]).Name, 19) |
                    insertStringToData(0x4E, ((UserValue)c.UserValues[8]).Value, 19)))
                {
                 ++  cntCell;
                }
            }
        }

        /// <summary>
        /// Writes one field as the code byte, the code page 1250 bytes and then 0x00. Null or empty
        /// text writes nothing and returns false, which callers use to decide whether to count a
        /// cell.
        /// </summary>
        private bool insertStringToData(byte code, string text, int len)
        {
            if ((text == null) || (text.Length == 0))
            {
                return false;
            }

            buff[buffPosCheck()] = code;

            Encoding ec = Encoding.GetEncoding(1250);
            // len includes the terminator, so at most len - 1 characters go out. Example: a
            // 50-character text with len 40 becomes 39 characters, or 41 bytes with the code and
            // terminator. Code page 1250 is single-byte, so ordinary text gives one byte per
            // character.
            byte[] b = ec.GetBytes(text.Length > len - 1 ? text.Substring(0, len - 1) : text);
            foreach (byte by in b)
            {
                buff[buffPosCheck()] = by;
            }
            buff[buffPosCheck()] = 0x00;
            return true;
        }

        /// <summary>
        /// Same layout as insertStringToData, with templateChar inserted between the code and the
        /// text. That byte is not counted in len, so a written field is one byte longer.
        /// </summary>
        private bool insertTemplateStringToData(byte code, string text, int len)
        {
            if ((text == null) || (text.Length == 0))
            {
                return false;
            }
            buff[buffPosCheck()] = code;
            buff[buffPosCheck()] = templateChar;

            Encoding ec = Encoding.GetEncoding(1250);
            byte[] b = ec.GetBytes(text.Length > len - 1 ? text.Substring(0, len - 1) : text);
            foreach (byte by in b)
            {
                buff[buffPosCheck()] = by;
            }
            buff[buffPosCheck()] = 0x00;
            return true;
        }


        /// <summary>
        /// Writes each place as 0x03, its fields, its content and 0xF3, recursing through the
        /// children.
        /// </summary>
        private void checkPlacesData(PlaceCollection placeCollection, bool oneInspector)
        {

            foreach (Place place in placeCollection)
            {
                buff[buffPosCheck()] = 0x03;
                makePlaceData(place);
                // A place with children writes only those children. Its own equipment is written
                // only when it has no children.
                if (place.Childs.Count > 0)
                {
                    checkPlacesData(place.Childs, oneInspector);
                }
                else if (place.Equipments.Count > 0)
                {
                    checkEquipmentsData(place.Equipments);
                }
                buff[buffPosCheck()] = 0xF3;
            }
        }

        /// <summary>
        /// Writes the place name and, when the settings allow, the note and up to five user-value
        /// pairs (0x22/0x23 to 0x2A/0x2B).
        /// </summary>
        private void makePlaceData(Place p)
        {
            ConnectionPlaceSetting cfg = connectionDataSetting.TransferPlace;
            if (cfg == null)
            {
                cfg = new ConnectionPlaceSetting();
            }

            // The name is limited to 31 characters and counts as a tree node even when empty.
            insertStringToData(0x20, p.Name, 32);
            cntTree = cntTree + 1;

            if (cfg.Note && insertStringToData(0x21, p.Note, 40))
                cntCell = cntCell + 1;

            if (cfg.UserValues)
            {

                if ((p.UserValues.Count > 0) &&
                    (insertStringToData(0x22, ((UserValue)p.UserValues[0]).Name, 19) |
                    insertStringToData(0x23, ((UserValue)p.UserValues[0]).Value, 19)))
                {
                 ++  cntCell;
                }

                if ((p.UserValues.Count > 1) &&
                    (insertStringToData(0x24, ((UserValue)p.UserValues[1]).Name, 19) |
                    insertStringToData(0x25, ((UserValue)p.UserValues[1]).Value, 19)))
                {
                 ++  cntCell;
                }

                if ((p.UserValues.Count > 2) &&
                    (insertStringToData(0x26, ((UserValue)p.UserValues[2]).Name, 19) |
                    insertStringToData(0x27, ((UserValue)p.UserValues[2]).Value, 19)))
                {
                 ++  cntCell;
                }

                if ((p.UserValues.Count > 3) &&
                    (insertStringToData(0x28, ((UserValue)p.UserValues[3]).Name, 19) |
                    insertStringToData(0x29, ((UserValue)p.UserValues[3]).Value, 19)))
                {
                 ++  cntCell;
                }

                if ((p.UserValues.Count > 4) &&
                    (insertStringToData(0x2A, ((UserValue)p.UserValues[4]).Name, 19) |
                    insertStringToData(0x2B, ((UserValue)p.UserValues[4]).Value, 19)))
                {
                 ++  cntCell;
                }
            }
        }

        /// <summary>
        /// Writes each non-archived item as 0x04, its own fields, the shared base fields and 0xF4;
        /// archived items are skipped and not counted.
        /// </summary>
        private void checkEquipmentsData(EquipmentCollection equipmentCollection)
        {
            foreach (Equipment equipment in equipmentCollection)
            {
                if (!equipment.Archive)
                {
                    // In demo mode, no more equipment is added once 10 records (templates
                    // included) are written. break only ends this place's list, but every later
                    // list stops at its first non-archived item for the same reason. Example: with
                    // 4 templates written, at most 6 equipment items follow.
                    if (EquipmentDao.IsDemoMode() && (eqCnt >= 10))
                    {
                        break;
                    }
                    buff[buffPosCheck()] = 0x04;
                    makeEquipmentData(equipment);
                    makeEquipmentBaseData(equipment);
                    buff[buffPosCheck()] = 0xF4;
                    eqCnt++;
                }
            }
        }

        /// <summary>
        /// Writes only the template name with the templateChar byte, up to 18 characters, and
        /// counts it as a cell whether or not anything was written.
        /// </summary>
        private void makeEquipmentTemplateData(EquipmentTemplate eq)
        {
            ConnectionEquipmentSetting cfg = connectionDataSetting.TransferEquipment;
            if (cfg == null)
            {
                cfg = new ConnectionEquipmentSetting();
            }

            insertTemplateStringToData(0x50, eq.TemplateName, 19); cntCell += 1;
        }

        private void makeEquipmentData(Equipment eq)
        {
            ConnectionEquipmentSetting cfg = connectionDataSetting.TransferEquipment;
            if (cfg == null)
            {
                cfg = new ConnectionEquipmentSetting();
            }

            // The Id is limited to 19 characters and counts as a cell unconditionally; the
            // remaining fields come from makeEquipmentBaseData.
            insertStringToData(0x50, eq.Id, 20); cntCell += 1;//cizí klíč

            if (cfg.Note && insertStringToData(0x5E, eq.Note, 40)) cntCell = cntCell + 1;
        }

        /// <summary>
        /// Shared by equipment and templates. Writes the setting-gated text fields, a raw
        /// revision-interval byte, up to eight user-value pairs, the wizard flag and one record per
        /// measured value.
        /// </summary>
        private void makeEquipmentBaseData(EquipmentBase eq)
        {
            ConnectionEquipmentSetting cfg = connectionDataSetting.TransferEquipment;
            if (cfg == null)
            {
                cfg = new ConnectionEquipmentSetting();
            }


            if (cfg.Name && insertStringToData(0x51, eq.Name, 40)) cntCell = cntCell + 1;
            if (cfg.SerialNumber && insertStringToData(0x52, eq.SerialNumber, 40)) cntCell = cntCell + 1;
            if (cfg.InventoryNumber && insertStringToData(0x53, eq.InvertoryNumber, 40)) cntCell = cntCell + 1;
            if (cfg.Category && insertStringToData(0x54, eq.Category, 40)) cntCell = cntCell + 1;
            if (cfg.EquipmentClass && insertStringToData(0x55, eq.EquipmentClass, 40)) cntCell = cntCell + 1;
            if (cfg.ProtectionClass && insertStringToData(0x56, eq.ProtectionClass, 40)) cntCell = cntCell + 1;
            if (cfg.Group && insertStringToData(0x57, eq.Group, 40)) cntCell = cntCell + 1;
            // CordLength is turned into text with string.Format; an empty result writes nothing
            // and adds no cell.
            if (cfg.CordLength && insertStringToData(0x58, string.Format("{0}", eq.CordLength), 40)) cntCell = cntCell + 1;
            if (cfg.ConnectionMethod && insertStringToData(0x59, eq.ConnectionMethod, 40)) cntCell = cntCell + 1;

            if (cfg.RevisionInterval)
            {
                // The revision interval goes out as one raw byte after 0x5A rather than as text,
                // and counts as a cell whenever the flag is set.
                buff[buffPosCheck()] = 0x5A;
                buff[buffPosCheck()] = eq.RevisionInterval;
                cntCell = cntCell + 1;
            }

            // Up to eight pairs under 0x60/0x61 to 0x6E/0x6F; because of the single |, both halves
            // are always attempted, and a pair counts once.
            if (cfg.UserValues)
            {

                //uživat. hodnoty
                if ((eq.UserValues.Count > 0) &&
                    (insertStringToData(0x60, ((UserValue)eq.UserValues[0]).Name, 19) |
                    insertStringToData(0x61, ((UserValue)eq.UserValues[0]).Value, 19)))
                {
                 ++  cntCell;
                }

                if ((eq.UserValues.Count > 1) &&
                    (insertStringToData(0x62, ((UserValue)eq.UserValues[1]).Name, 19) |
                    insertStringToData(0x63, ((UserValue)eq.UserValues[1]).Value, 19)))
                {
                 ++  cntCell;
                }

                if ((eq.UserValues.Count > 2) &&
                    (insertStringToData(0x64, ((UserValue)eq.UserValues[2]).Name, 19) |
                    insertStringToData(0x65, ((UserValue)eq.UserValues[2]).Value, 19)))
                {
                 ++  cntCell;
                }

                if ((eq.UserValues.Count > 3) &&
                    (insertStringToData(0x66, ((UserValue)eq.UserValues[3]).Name, 19) |
                    insertStringToData(0x67, ((UserValue)eq.UserValues[3]).Value, 19)))
                {
                  ++ cntCell;
                }

                if ((eq.UserValues.Count > 4) &&
                    (insertStringToData(0x68, ((UserValue)eq.UserValues[4]).Name, 19) |
                    insertStringToData(0x69, ((UserValue)eq.UserValues[4]).Value, 19)))
                {
                ++   cntCell;
                }

                if ((eq.UserValues.Count > 5) &&
                    (insertStringToData(0x6A, ((UserValue)eq.UserValues[5]).Name, 19) |
                    insertStringToData(0x6B, ((UserValue)eq.UserValues[5]).Value, 19)))
                {
                 ++  cntCell;
                }

                if ((eq.UserValues.Count > 6) &&
                    (insertStringToData(0x6C, ((UserValue)eq.UserValues[6]).Name, 19) |
                    insertStringToData(0x6D, ((UserValue)eq.UserValues[6]).Value, 19)))
                {
                 ++  cntCell;
                }

                if ((eq.UserValues.Count > 7) &&
                    (insertStringToData(0x6E, ((UserValue)eq.UserValues[7]).Name, 19) |
                    insertStringToData(0x6F, ((UserValue)eq.UserValues[7]).Value, 19)))
                {
                 ++  cntCell;
                }

            }

            // The wizard flag is written regardless of settings as 0x5D followed by 0x80 when set,
            // or 0x00 when not.
            buff[buffPosCheck()] = 0x5D;
            buff[buffPosCheck()] = (byte)(eq.UseAsWizard ? 0x80 : 0x00);

            //ellims
            IDictionary Mvs = eq.MeasuredValues;
            // Measured values are written in the order the dictionary enumerates its Values.
            foreach (MeasuredValue mv in Mvs.Values)
            {
                if (mv.Type.MeasuredVariable != null)//má odkaz na enum
                {
                    // A value tied to a measured variable is written as 0x5f plus that variable's
                    // code byte.
                    cntCell += 1;
                    buff[buffPosCheck()] = 0x5f;
                    buff[buffPosCheck()] = mv.Type.MeasuredVariable.Code;//konstanta emum
                    // For the two codes tested here, the record ends with a single 0x00 and
                    // carries no unit or limits.
                    if ((mv.Type.MeasuredVariable.Code == 0xb0) ||
                        (mv.Type.MeasuredVariable.Code == 0xb1))
                    {
                        buff[buffPosCheck()] = 0x00;
                        continue;
                    }



                }
                else//případ vlastní
                {//limit 9 znaků
                    // Custom keys longer than 9 characters are cut to 8, while insertStringToData
                    // with len 10 would allow 9. Example: ABCDEFGHI goes out whole, ABCDEFGHIJ as
                    // ABCDEFGH. An empty key writes nothing but still counts a cell.
                    string nameee = mv.Type.Key.Length > 9 ? mv.Type.Key.Substring(0, 8) : mv.Type.Key;
                    insertStringToData(0x5f, nameee, 10);
                    cntCell += 1;

                }
                // Writes the fixed value -100000 through the union, then 0x10 and the unit, then
                // the two limits the same way, each value as four bytes.
                RevexBinaryImport.Union cf = new RevexBinaryImport.Union();

                cf.fl = -100000;

                buff[buffPosCheck()] = cf.b0;
                buff[buffPosCheck()] = cf.b1;
                buff[buffPosCheck()] = cf.b2;
                buff[buffPosCheck()] = cf.b3;


                buff[buffPosCheck()] = 0x10;


                Encoding ec = Encoding.GetEncoding(1250);
                // At most three unit bytes are written, followed by 0x00. Example: a coded value
                // with unit V takes 2 + 4 + 1 + 1 + 1 + 4 + 4 = 17 bytes. Unit must not be null,
                // because Encoding.GetBytes throws on a null string.
                byte[] b = ec.GetBytes(mv.Type.Unit);
                for (int a = 0; (a < 3) && (a < b.Length); a++)
                {
                    buff[buffPosCheck()] = b[a];
                }
                buff[buffPosCheck()] = 0x00;

                // A missing limit is written as -100000, the same value written before the unit.
                cf.fl = (float)(mv.LowerLimit == null ? -100000 : mv.LowerLimit);
                buff[buffPosCheck()] = cf.b0;
                buff[buffPosCheck()] = cf.b1;
                buff[buffPosCheck()] = cf.b2;
                buff[buffPosCheck()] = cf.b3;

                cf.fl = (float)(mv.UpperLimit == null ? -100000 : mv.UpperLimit);
                buff[buffPosCheck()] = cf.b0;
                buff[buffPosCheck()] = cf.b1;
                buff[buffPosCheck()] = cf.b2;
                buff[buffPosCheck()] = cf.b3;
            }
        }
        /// <summary>
        /// Writes a 10-byte ASCII header, a 4-byte timestamp and the first bufPos + 1 buffer bytes,
        /// so the file is 14 bytes longer than the export data.
        /// </summary>
        public bool SaveFile(string fname)
        {
            FileStream file = new FileStream(fname, FileMode.Create);

            if (file == null)
            {
                return false;
            }

            // With bufPos below 10, meaning fewer than 11 bytes of data, it returns false;
            // FileMode.Create has already created or emptied the file by this point.
            if (bufPos < 10)
            {
                file.Close();
                return false;
            }

            ASCIIEncoding aenc = new ASCIIEncoding();
            byte[] b = aenc.GetBytes("REVEXprofi");
            file.Write(b, 0, b.Length);
            RevexBinaryImport.Union timeStamp = new RevexBinaryImport.Union();
            // DateTime.Now is local time, so the seconds count follows the local clock rather than
            // UTC.
            DateTime nw = DateTime.Now;
            DateTime ldt = new DateTime(1970, 1, 1);

            // Whole seconds since 1970-01-01, cut to an unsigned 32-bit value, as LoadFile reads them.
            timeStamp.i = (uint)((nw.Ticks - ldt.Ticks) / 10000000);
            file.WriteByte(timeStamp.b0);
            file.WriteByte(timeStamp.b1);
            file.WriteByte(timeStamp.b2);
            file.WriteByte(timeStamp.b3);

            // Writes bufPos + 1 bytes, the same length GetBinDataLength reports, rather than the
            // whole buffer.
            file.Write(buff, 0, bufPos + 1);
            file.Flush();
            file.Close();


            return true;
        }

        /// <summary>
        /// Writes the templates marked UseAsWizard between 0x0a and 0xfa, each as 0x0b, the output
        /// of makeTemplateData and 0xfb, adding one tree node per template; when none is marked,
        /// nothing is written. Every element must be an EquipmentTemplate, because the as cast
        /// gives null otherwise and UseAsWizard is then read on null.
        /// </summary>
        private void makeTemplatesDB(IList et)
        {
            ArrayList tmpEtemplates = new ArrayList();
            foreach (object v in et)
            {
                EquipmentTemplate eq = v as EquipmentTemplate;
                if (eq.UseAsWizard)
                {
                    tmpEtemplates.Add(eq);
                }
            }

            if (tmpEtemplates.Count > 0)
            {
                buff[buffPosCheck()] = 0x0a;

                foreach (EquipmentTemplate eq in tmpEtemplates)
                {
                    cntTree = cntTree + 1;
                    buff[buffPosCheck()] = 0x0b;
                    makeTemplateData(eq);
                    buff[buffPosCheck()] = 0xfb;
                }

                buff[buffPosCheck()] = 0xfa;
            }
        }

        /// <summary>
        /// Unlike makeEquipmentBaseData, this ignores the transfer settings: every non-empty field,
        /// up to eight user-value pairs, the wizard flag and the measured values are always
        /// written. The template name goes out without the templateChar byte, up to 19 characters.
        /// </summary>
        private void makeTemplateData(EquipmentTemplate eq)
        {
            if (insertStringToData(0x50, eq.TemplateName, 20)) cntCell = cntCell + 1;
            if (insertStringToData(0x51, eq.Name, 40)) cntCell = cntCell + 1;
            if (insertStringToData(0x52, eq.SerialNumber, 40)) cntCell = cntCell + 1;
            if (insertStringToData(0x53, eq.InvertoryNumber, 40)) cntCell = cntCell + 1;
            if (insertStringToData(0x54, eq.Category, 40)) cntCell = cntCell + 1;
            if (insertStringToData(0x55, eq.EquipmentClass, 40)) cntCell = cntCell + 1;
            if (insertStringToData(0x56, eq.ProtectionClass, 40)) cntCell = cntCell + 1;
            if (insertStringToData(0x57, eq.Group, 40)) cntCell = cntCell + 1;
            if (insertStringToData(0x58, string.Format("{0}", eq.CordLength), 40)) cntCell = cntCell + 1;
            if (insertStringToData(0x59, eq.ConnectionMethod, 40)) cntCell = cntCell + 1;

            // The revision interval is written and counted here without any setting check.
            buff[buffPosCheck()] = 0x5A;
            buff[buffPosCheck()] = eq.RevisionInterval;
            cntCell = cntCell + 1;

            //uživat. hodnoty
            if ((eq.UserValues.Count > 0) &&
                (insertStringToData(0x60, ((UserValue)eq.UserValues[0]).Name, 19) |
                insertStringToData(0x61, ((UserValue)eq.UserValues[0]).Value, 19)))
            {
             ++   cntCell;
            }

            if ((eq.UserValues.Count > 1) &&
                (insertStringToData(0x62, ((UserValue)eq.UserValues[1]).Name, 19) |
                insertStringToData(0x63, ((UserValue)eq.UserValues[1]).Value, 19)))
            {
             ++   cntCell;
            }

            if ((eq.UserValues.Count > 2) &&
                (insertStringToData(0x64, ((UserValue)eq.UserValues[2]).Name, 19) |
                insertStringToData(0x65, ((UserValue)eq.UserValues[2]).Value, 19)))
            {
             ++   cntCell;
            }

            if ((eq.UserValues.Count > 3) &&
                (insertStringToData(0x66, ((UserValue)eq.UserValues[3]).Name, 19) |
                insertStringToData(0x67, ((UserValue)eq.UserValues[3]).Value, 19)))
            {
              ++  cntCell;
            }

            if ((eq.UserValues.Count > 4) &&
                (insertStringToData(0x68, ((UserValue)eq.UserValues[4]).Name, 19) |
                insertStringToData(0x69, ((UserValue)eq.UserValues[4]).Value, 19)))
            {
            ++    cntCell;
            }

            if ((eq.UserValues.Count > 5) &&
                (insertStringToData(0x6A, ((UserValue)eq.UserValues[5]).Name, 19) |
                insertStringToData(0x6B, ((UserValue)eq.UserValues[5]).Value, 19)))
            {
             ++   cntCell;
            }

            if ((eq.UserValues.Count > 6) &&
                (insertStringToData(0x6C, ((UserValue)eq.UserValues[6]).Name, 19) |
                insertStringToData(0x6D, ((UserValue)eq.UserValues[6]).Value, 19)))
            {
             ++   cntCell;
            }

            if ((eq.UserValues.Count > 7) &&
                (insertStringToData(0x6E, ((UserValue)eq.UserValues[7]).Name, 19) |
                insertStringToData(0x6F, ((UserValue)eq.UserValues[7]).Value, 19)))
            {
             ++   cntCell;
            }

            buff[buffPosCheck()] = 0x5D;
            buff[buffPosCheck()] = (byte)(eq.UseAsWizard ? 0x80 : 0x00);

            //ellims
            IDictionary Mvs = eq.MeasuredValues;
            // Same record layout as in makeEquipmentBaseData, but the measured values add no cells
            // here.
            foreach (MeasuredValue mv in Mvs.Values)
            {
                if (mv.Type.MeasuredVariable != null)//má odkaz na enum
                {
                    buff[buffPosCheck()] = 0x5f;
                    buff[buffPosCheck()] = mv.Type.MeasuredVariable.Code;//konstanta emum
                    if ((mv.Type.MeasuredVariable.Code == 0xb0) ||
                        (mv.Type.MeasuredVariable.Code == 0xb1))
                    {
                        buff[buffPosCheck()] = 0x00;
                        continue;
                    }



                }
                else//případ vlastní
                {
                    // Same key cut as for equipment: keys longer than 9 characters keep their
                    // first 8.
                    string nameee = mv.Type.Key.Length > 9 ? mv.Type.Key.Substring(0, 8) : mv.Type.Key;
                    insertStringToData(0x5f, nameee, 10);

                }
                RevexBinaryImport.Union cf = new RevexBinaryImport.Union();

                cf.fl = -100000;

                buff[buffPosCheck()] = cf.b0;
                buff[buffPosCheck()] = cf.b1;
                buff[buffPosCheck()] = cf.b2;
                buff[buffPosCheck()] = cf.b3;


                buff[buffPosCheck()] = 0x10;


                Encoding ec = Encoding.GetEncoding(1250);
                byte[] b = ec.GetBytes(mv.Type.Unit);
                for (int a = 0; (a < 3) && (a < b.Length); a++)
                {
                    buff[buffPosCheck()] = b[a];
                }
                buff[buffPosCheck()] = 0x00;

                cf.fl = (float)(mv.LowerLimit == null ? -100000 : mv.LowerLimit);
                buff[buffPosCheck()] = cf.b0;
                buff[buffPosCheck()] = cf.b1;
                buff[buffPosCheck()] = cf.b2;
                buff[buffPosCheck()] = cf.b3;

                cf.fl = (float)(mv.UpperLimit == null ? -100000 : mv.UpperLimit);
                buff[buffPosCheck()] = cf.b0;
                buff[buffPosCheck()] = cf.b1;
                buff[buffPosCheck()] = cf.b2;
                buff[buffPosCheck()] = cf.b3;


            }
        }
    }
}
