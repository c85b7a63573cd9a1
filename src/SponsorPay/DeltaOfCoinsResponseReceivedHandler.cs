//Represents the action for delta of coins from native code.
namespace SponsorPay
{
/// <summary>
/// deltaOfCoins is a double and comes paired with a transactionId string.
/// </summary>
public delegate void DeltaOfCoinsResponseReceivedHandler(double deltaOfCoins, string transactionId);
}
