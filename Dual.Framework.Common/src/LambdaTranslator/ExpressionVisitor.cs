/*
 * Walks an expression tree node by node. Visit picks the handler for each supported node kind, and
 * a subclass fills in the abstract handlers and builds its output while visiting. VisitLambda and
 * VisitExpressionList recurse through Visit and rebuild a node only when a child comes back as a
 * different object.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Linq.Expressions;

namespace Dual.Framework.Common.LambdaTranslator
{
	/// <summary>
	/// Base of the lambda translators: Visit hands each node to the method for its kind, and the
	/// translator writes its text in those methods.
	/// </summary>
	internal abstract class ExpressionVisitor
	{
		protected Expression Visit(Expression exp)
		{
			// A subclass can pass an absent child, such as the null instance of a static member
			// access, straight in.
			if (exp == null)
				return null;

			// Any other kind throws; for example, a ParameterExpression or a conditional a ? b : c
			// reaches the default case.
			switch (exp.NodeType)
			{
				case ExpressionType.Not:
				case ExpressionType.Convert:
					return VisitUnary((UnaryExpression)exp);
				case ExpressionType.And:
				case ExpressionType.AndAlso:
				case ExpressionType.Or:
				case ExpressionType.OrElse:
				case ExpressionType.Equal:
				case ExpressionType.NotEqual:
				case ExpressionType.GreaterThan:
				case ExpressionType.GreaterThanOrEqual:
				case ExpressionType.LessThan:
				case ExpressionType.LessThanOrEqual:
				case ExpressionType.Add:
				case ExpressionType.Subtract:
				case ExpressionType.Multiply:
				case ExpressionType.Divide:
				case ExpressionType.Coalesce:
					return VisitBinary((BinaryExpression)exp);
				case ExpressionType.MemberAccess:
					return VisitMemberAccess((MemberExpression)exp);
				case ExpressionType.Constant:
					return VisitConstant((ConstantExpression)exp);
				case ExpressionType.Call:
					return VisitMethodCall((MethodCallExpression)exp);
				case ExpressionType.Lambda:
					return VisitLambda((LambdaExpression)exp);
				default:
					throw new NotSupportedException(String.Format("The expression type '{0}' is not supported", exp.NodeType));
			}
		}

		protected abstract Expression VisitUnary(UnaryExpression u);

		protected abstract Expression VisitBinary(BinaryExpression b);

		protected abstract Expression VisitMemberAccess(MemberExpression m);

		protected abstract Expression VisitConstant(ConstantExpression c);

		protected abstract Expression VisitMethodCall(MethodCallExpression m);

		protected virtual Expression VisitLambda(LambdaExpression lambda)
		{
			Expression body = Visit(lambda.Body);
			// This is a reference comparison: an unchanged body keeps the original lambda, while a
			// new body gets a lambda with the same delegate type and parameters.
			if (body != lambda.Body)
				return Expression.Lambda(lambda.Type, body, lambda.Parameters);
			return lambda;
		}

		/// <summary>
		/// Hands back the same list when no element changed, so callers can tell by reference.
		/// </summary>
		protected ReadOnlyCollection<Expression> VisitExpressionList(ReadOnlyCollection<Expression> original)
		{
			List<Expression> list = original.Select(Visit).ToList();
			// Expression does not override Equals, so SequenceEqual compares each element by
			// reference.
			return list.SequenceEqual(original) ? original : list.AsReadOnly();
		}
	}
}
