using UnityEngine;

public class PinataCard : MonoBehaviour { }
