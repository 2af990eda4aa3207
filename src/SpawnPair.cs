/*
 * Holds three spawn Transforms where GameManager places player1, player2 and mom.
 */
using UnityEngine;

public class SpawnPair : MonoBehaviour
{
   public Transform spawn1;
   public Transform spawn2;
   public Transform spawn3;
}
