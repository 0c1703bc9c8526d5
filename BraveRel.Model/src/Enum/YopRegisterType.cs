/*
 * Register kinds stored as 0, 1 or 2; RegisterType0 is an unset field's value.
 */
using System;
using System.Web;

namespace BraveRel.Model.Enum
{
    public enum YopRegisterType
    {
        RegisterType0=0,
        RegisterType1 =1,
        RegisterType2 =2,
    }
}
