/*
 * Carries a dictionary of Place objects keyed by int, an IsNew flag and an optional ArrayList to
 * event handlers. The two-argument constructor leaves PlaceObjects null.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using PelneNo.Dao;

namespace PelneNo.Events
{
    public class PlaceControlEventArgs : EventArgs
    {
        Dictionary<int, Place> places;
        ArrayList placeObjects;

        bool isNew;

        public PlaceControlEventArgs(Dictionary<int, Place> places, bool isNew)
        {
            this.places = places;
            this.isNew = isNew;
            this.placeObjects = null;
        }

        public PlaceControlEventArgs(Dictionary<int, Place> places, bool isNew, ArrayList plList)
        {
            this.places = places;
            this.isNew = isNew;
            this.placeObjects = plList;
        }

        public Dictionary<int, Place> ChangedPlaces
        {
            get { return this.places; }
        }

        public Place NewPlace
        {
            // Reads key 0, not the first entry. A dictionary without key 0 throws
            // KeyNotFoundException, and a null dictionary throws NullReferenceException.
            get { return this.places[0]; }
        }

        public bool IsNew
        {
            get { return this.isNew; }
        }

        public ArrayList PlaceObjects
        {
            get { return this.placeObjects; }
        }
    }
}
