/*
 * Pairs a Consumable with a decimal amount, plus a scale and receipt type. The two-argument
 * constructor leaves Scale at 1 and ReceiptType at the enum's zero value.
 */
using System;

[Serializable]
public class ConsumableAmountPair : SerializableKeyValuePair<Consumable, decimal>
{
    public ReceiptType ReceiptType;

    public int Scale = 1;

    public ConsumableAmountPair(Consumable key, decimal value)
    {
        Key = key;
        Value = value;
    }

    public ConsumableAmountPair(Consumable key, decimal value, int scale = 1, ReceiptType receiptType = ReceiptType.PURCHASE)
    {
        Key = key;
        Value = value;
        Scale = scale;
        ReceiptType = receiptType;
    }
}
