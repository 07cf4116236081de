/*
 * Declares Hesaplamalar, an empty component with no fields or behaviour.
 */
using UnityEngine;
using SCRİPTS;

public class Hesaplamalar : MonoBehaviour
{
}
