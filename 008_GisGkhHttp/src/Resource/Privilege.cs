/*
 * Plain data holder for two codes, a name, a role array and an untyped chief value.
 */
using System;

namespace GisGkhHttp.Resource
{
    public class Privilege
    {
        public String code;

        public String rusCode;

        public String name;

        public String[] role;

        public object chief;
    }
}
