// Stand-in for the Pixel Crushers Dialogue System: SymbolExtensions (only what the game calls).
using System;
using System.Linq.Expressions;
using System.Reflection;
using UnityEngine;

namespace PixelCrushers.DialogueSystem
{
    public static class SymbolExtensions
    {
        /// <summary>The method that the expression calls: () => Method(args).</summary>
        public static MethodInfo GetMethodInfo(Expression<Action> expression)
        {
            return ((MethodCallExpression)expression.Body).Method;
        }
    }

    /// <summary>Marks a string field that names a conversation (the editor shows a pop-up).</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class ConversationPopupAttribute : PropertyAttribute
    {
    }
}
