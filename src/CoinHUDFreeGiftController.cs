using UnityEngine;

/// <summary>
/// The coin HUD of the free gift page. Has no members, so attaching it adds no behaviour.
/// </summary>
public class CoinHUDFreeGiftController : MonoBehaviour
{
}
