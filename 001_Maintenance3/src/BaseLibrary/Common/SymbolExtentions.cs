/*
 * Reads a member name from a lambda such as x => x.Name, so property names can be compared without
 * string literals.
 */
using System;
using System.Linq.Expressions;

namespace BaseLibrary.Common
{
    static class SymbolExtentions
    {
        public static string GetPropSym<TObj, TProp>(this TObj This, Expression<Func<TObj, TProp>> in_expression)
        {
            MemberExpression ex = in_expression.Body as MemberExpression;
            return ex.Member.Name;
        }

        public static bool IsPropertyChanged<TObj, TProp>(this TObj This, Expression<Func<TObj, TProp>> in_expression, string in_propertyName)
        {
            MemberExpression ex = in_expression.Body as MemberExpression;
            // An empty property name counts as a match for every member.
            return string.Empty == in_propertyName || in_propertyName == ex.Member.Name;
        }
    }
}
