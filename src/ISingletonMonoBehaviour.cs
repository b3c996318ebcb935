/*
 * Exposes a read-only flag telling whether an object acts as the singleton.
 */
using UnityEngine;

interface ISingletonMonoBehaviour {
    bool isSingletonObject { get; }
}
