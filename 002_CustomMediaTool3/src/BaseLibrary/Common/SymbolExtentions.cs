/*
 * Reads the member name from a lambda such as x => x.Name. IsPropertyChanged is true when the
 * given name is empty or matches that name, and a null name gives false. A lambda body that is not
 * a plain member access throws InvalidCastException.
 */
using System;
using System.Linq.Expressions;

namespace BaseLibrary.Common
{
    internal static class SymbolExtentions
    {
        // ラムダ式からプロパティ名を取得
        public static string GetPropSym<TObj, TProp>(this TObj @this, Expression<Func<TObj, TProp>> in_expression)
        {
            return ((MemberExpression)in_expression.Body).Member.Name;
        }
        public static bool IsPropertyChanged<TObj, TProp>(
                    this TObj @this,
                    Expression<Func<TObj, TProp>> in_expression,
                    string in_propertyName)
        {
            // ラムダ式で取得されたプロパティ名と、
            // 外から渡されたプロパティ名が空か、またが同じか
            return ((string.Empty == in_propertyName) ||
                    (in_propertyName == ((MemberExpression)in_expression.Body).Member.Name));
        }
    }
}
