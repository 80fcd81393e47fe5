using System;

/// <summary>
/// Components report the base type they are registered under.
/// </summary>
public interface IRegisteredComponent
{
    Type GetRegisteredComponentBaseClassType();
}
