/*
 * Event data that carries the customers a control changed, keyed by integer, along with a flag
 * telling whether the change created a new customer.
 */
using System;
using System.Collections.Generic;
using PelneNo.Dao;

namespace PelneNo.Events
{
    public class CustomerControlEventArgs : EventArgs
    {
        private Dictionary<int, Customer> customers;

        private bool isNew;

        public CustomerControlEventArgs(Dictionary<int, Customer> customers, bool isNew)
        {
            this.customers = customers;
            this.isNew = isNew;
        }

        public Dictionary<int, Customer> ChangedCustomers
        {
            get { return customers; }
        }

        public Customer NewCustomer
        {
            // Reads the entry under key 0, so a sender that creates a customer must store it
            // there. Without that key, the dictionary indexer throws.
            get { return customers[0]; }
        }

        public bool IsNew
        {
            get { return isNew; }
        }
    }
}
