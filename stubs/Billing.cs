// Stand-in for the Google Play billing service. It bills nobody: it takes the public key and the
// product ids and answers every purchase unpaid. Only a test's own call may set Paid.
using System;

public static class Billing
{
	public static string Public_Key;
	public static string[] Product_Ids = new string[0];
	public static bool Paid;

	public static void Init (string publicKey, string[] productIds)
	{
		Public_Key = publicKey;
		Product_Ids = productIds;
	}

	public static bool Purchase (string productId)
	{
		bool paid = Paid && Array.IndexOf(Product_Ids, productId) >= 0;
		Console.WriteLine("Billing: " + productId + (paid ? " paid" : " unpaid"));
		return paid;
	}
}
