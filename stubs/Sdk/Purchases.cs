// Stand-in for the GSS in-app purchase SDK: every purchase answers failed (unpaid) unless a test sets answerPaid.
using System;

public interface IGSSInAppPurchases
{
    void PurchaseSuccessful(string sku);
    void PurchaseFailed(string sku);
}

public static class GSSInAppPurchases
{
    // Only tests set this: purchases then answer paid until it is set back to false.
    public static bool answerPaid;

    public static void PurchaseItem(string sku, IGSSInAppPurchases listener)
    {
        Console.WriteLine("[purchase] " + sku + (answerPaid ? ": paid" : ": failed"));
        if (answerPaid)
            listener.PurchaseSuccessful(sku);
        else
            listener.PurchaseFailed(sku);
    }
}
