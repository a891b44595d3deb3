/*
 * Empty attribute: applying it marks a target but carries no data or behaviour of its own.
 */
using System;

namespace CytaVan.Core
{
    public class AppSingletonAttribute : Attribute
    {
        
    }
}
