/*
 * Plain data for one food item. FoodCalculation sets expiring and Notification sets
 * notificationID, where 0 means that no id has been given yet.
 */
using System;

namespace Preppy_Mobile.Model
{
    public class Food
    {
        public string name { get; set; }
        public string description { get; set; }
        public string brandName { get; set; }
        public int calories { get; set; }
        public string location { get; set; }
        public DateTime expirationDate { get; set; }
        public bool expiring { get; set; }
        public int notificationID { get; set; }
    }
}
