// Stand-in for the app store's in-app billing (no store is reached): every purchase answers unpaid
// unless a test's own call sets paid.
using System;

namespace Billing
{
    public static class Store
    {
        public static bool paid;

        /// <summary>True when the product was paid for.</summary>
        public static bool Buy(string productId)
        {
            Console.WriteLine("Store: " + productId + (paid ? " paid" : " not paid"));
            return paid;
        }
    }
}
