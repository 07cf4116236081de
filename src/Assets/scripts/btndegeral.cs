/*
 * Declares btndegeral, an empty component that adds no behaviour.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using SCRİPTS;

public class btndegeral : MonoBehaviour
{
   
}
