/*
 * Lets a component report the base class type it is registered under.
 */
using UnityEngine;
using System;

public interface IRegisteredComponent {
    Type GetRegisteredComponentBaseClassType();
}
