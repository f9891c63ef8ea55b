using System;
using System.ServiceModel;

namespace Lanrorel.ContractsWCF
{
    /// <summary>
    /// Wrappers that turn communication failures of a service call into a false success flag
    /// instead of an exception.
    /// </summary>
    public class FunctionManager
    {
        /// <summary>
        /// Try action and return if sucess to call or not
        /// </summary>
        /// <param name="act">Action to be called</param>
        /// <param name="success">True if none exception occoured</param>
        public static void ActionClosure(Action act, out bool success)
        {
            // Only CommunicationObjectFaultedException and CommunicationException are caught; any
            // other exception from the action reaches the caller and success is not set.
            try
            {
                // success is only written after the action returns, so a caught failure never
                // leaves it true.
                act();
                success = true;
            }
            catch (CommunicationObjectFaultedException ex)
            {
                // A faulted channel stays faulted, so a false flag here means the proxy has to be
                // recreated before another call can succeed.
                success = false;
                return;
            }
            catch (CommunicationException ex)
            {
                // This catch also covers timeouts and endpoint-not-found errors, which derive from
                // CommunicationException.
                success = false;
                return;
            }
        }

        /// <summary>
        /// Try action with 1 parameter and return if sucess to call or not
        /// </summary>
        /// <param name="act">Action to be called</param>
        /// <param name="success">True if none exception occoured</param>
        public static void ActionClosure<T1>(Action<T1> act, T1 par1, out bool success)
        {
            // Same failure rules as the parameterless overload; the argument is passed through
            // unchanged.
            try
            {
                act(par1);
                success = true;
                return;
            }
            catch (CommunicationObjectFaultedException ex)
            {
                success = false;
                return;
            }
            catch (CommunicationException ex)
            {
                success = false;
                return;
            }
        }

        /// <summary>
        /// Try action with 2 parameters and return if sucess to call or not
        /// </summary>
        /// <param name="act">Action to be called</param>
        /// <param name="success">True if none exception occoured</param>
        public static void ActionClosure<T1, T2>(Action<T1, T2> act, T1 par1, T2 par2, out bool success)
        {
            // Same failure rules as the parameterless overload, with two arguments passed in
            // order.
            try
            {
                act(par1, par2);
                success = true;
                return;
            }
            catch (CommunicationObjectFaultedException ex)
            {
                success = false;
                return;
            }
            catch (CommunicationException ex)
            {
                success = false;
                return;
            }
        }

        /// <summary>
        /// Try action with 3 parameters and return if sucess to call or not
        /// </summary>
        /// <param name="act">Action to be called</param>
        /// <param name="success">True if none exception occoured</param>
        public static void ActionClosure<T1, T2, T3>(Action<T1, T2, T3> act, T1 par1, T2 par2, T3 par3, out bool success)
        {
            // Same failure rules as the parameterless overload, with three arguments passed in
            // order.
            try
            {
                act(par1, par2, par3);
                success = true;
                return;
            }
            catch (CommunicationObjectFaultedException ex)
            {
                success = false;
                return;
            }
            catch (CommunicationException ex)
            {
                success = false;
                return;
            }
        }

        /// <summary>
        /// Try action with 4 parameters and return if sucess to call or not
        /// </summary>
        /// <param name="act">Action to be called</param>
        /// <param name="success">True if none exception occoured</param>
        public static void ActionClosure<T1, T2, T3, T4>(Action<T1, T2, T3, T4> act, T1 par1, T2 par2, T3 par3, T4 par4, out bool success)
        {
            // Same failure rules as the parameterless overload, with four arguments passed in
            // order.
            try
            {
                act(par1, par2, par3, par4);
                success = true;
                return;
            }
            catch (CommunicationObjectFaultedException ex)
            {
                success = false;
                return;
            }
            catch (CommunicationException ex)
            {
                success = false;
                return;
            }
        }

        /// <summary>
        /// Try action with 5 parameters and return if sucess to call or not
        /// </summary>
        /// <param name="act">Action to be called</param>
        /// <param name="success">True if none exception occoured</param>
        public static void ActionClosure<T1, T2, T3, T4, T5>(Action<T1, T2, T3, T4, T5> act, T1 par1, T2 par2, T3 par3, T4 par4, T5 par5, out bool success)
        {
            // Same failure rules as the parameterless overload, with five arguments passed in
            // order.
            try
            {
                act(par1, par2, par3, par4, par5);
                success = true;
                return;
            }
            catch (CommunicationObjectFaultedException ex)
            {
                success = false;
                return;
            }
            catch (CommunicationException ex)
            {
                success = false;
                return;
            }
        }

        /// <summary>
        /// Try function and return if it finished without exception
        /// </summary>
        /// <typeparam name="TResult">Return type</typeparam>
        /// <param name="action">(func) function method </param>
        /// <param name="success">(out) true when called without exceptions</param>
        /// <returns>Returns the value returned by this function</returns>
        public static TResult FunctionClosure<TResult>(Func<TResult> action, out bool success)
        {
            // On a caught failure the result is default(TResult), e.g. 0 for uint or null for a
            // reference type, so check success rather than the value.
            try
            {
                // The result is kept in a local so success is set only after the call has
                // returned.
                TResult res = action();
                success = true;
                return res;
            }
            catch (CommunicationObjectFaultedException ex)
            {
                // The faulted case must be handled before the general one because it derives from
                // CommunicationException.
                success = false;
                return default(TResult);
            }
            catch (CommunicationException ex)
            {
                success = false;
                return default(TResult);
            }
        }

        /// <summary>
        /// Try function and return if it finished without exception
        /// </summary>
        /// <typeparam name="TResult">Return type</typeparam>
        /// <param name="action">(func) function method </param>
        /// <param name="success">(out) true when called without exceptions</param>
        /// <returns>Returns the value returned by this function</returns>
        public static TResult FunctionClosure<T1, TResult>(Func<T1, TResult> action, T1 par1, out bool success)
        {
            // Same failure rules as the parameterless function overload, with one argument.
            try
            {
                TResult res = action(par1);
                success = true;
                return res;
            }
            catch (CommunicationObjectFaultedException ex)
            {
                success = false;
                return default(TResult);
            }
            catch (CommunicationException ex)
            {
                success = false;
                return default(TResult);
            }
        }

        /// <summary>
        /// Try function and return if it finished without exception
        /// </summary>
        /// <typeparam name="TResult">Return type</typeparam>
        /// <param name="action">(func) function method </param>
        /// <param name="success">(out) true when called without exceptions</param>
        /// <returns>Returns the value returned by this function</returns>
        public static TResult FunctionClosure<T1, T2, TResult>(Func<T1, T2, TResult> action, T1 par1, T2 par2, out bool success)
        {
            // Same failure rules as the parameterless function overload, with two arguments.
            try
            {
                TResult res = action(par1, par2);
                success = true;
                return res;
            }
            catch (CommunicationObjectFaultedException ex)
            {
                success = false;
                return default(TResult);
            }
            catch (CommunicationException ex)
            {
                success = false;
                return default(TResult);
            }
        }

        /// <summary>
        /// Try function and return if it finished without exception
        /// </summary>
        /// <typeparam name="TResult">Return type</typeparam>
        /// <param name="action">(func) function method </param>
        /// <param name="success">(out) true when called without exceptions</param>
        /// <returns>Returns the value returned by this function</returns>
        public static TResult FunctionClosure<T1, T2, T3, TResult>(Func<T1, T2, T3, TResult> action, T1 par1, T2 par2, T3 par3, out bool success)
        {
            // Same failure rules as the parameterless function overload, with three arguments.
            try
            {
                TResult res = action(par1, par2, par3);
                success = true;
                return res;
            }
            catch (CommunicationObjectFaultedException ex)
            {
                success = false;
                return default(TResult);
            }
            catch (CommunicationException ex)
            {
                success = false;
                return default(TResult);
            }
        }


        /// <summary>
        /// Try function and return if it finished without exception
        /// </summary>
        /// <typeparam name="TResult">Return type</typeparam>
        /// <param name="action">(func) function method </param>
        /// <param name="success">(out) true when called without exceptions</param>
        /// <returns>Returns the value returned by this function</returns>
        public static TResult FunctionClosure<T1, T2, T3, T4, TResult>(Func<T1, T2, T3, T4, TResult> action, T1 par1, T2 par2, T3 par3, T4 par4, out bool success)
        {
            // Same failure rules as the parameterless function overload, with four arguments.
            try
            {
                TResult res = action(par1, par2, par3, par4);
                success = true;
                return res;
            }
            catch (CommunicationObjectFaultedException ex)
            {
                success = false;
                return default(TResult);
            }
            catch (CommunicationException ex)
            {
                success = false;
                return default(TResult);
            }
        }

        /// <summary>
        /// Try function and return if it finished without exception
        /// </summary>
        /// <typeparam name="TResult">Return type</typeparam>
        /// <param name="action">(func) function method </param>
        /// <param name="success">(out) true when called without exceptions</param>
        /// <returns>Returns the value returned by this function</returns>
        public static TResult FunctionClosure<T1, T2, T3, T4, T5, TResult>(Func<T1, T2, T3, T4, T5, TResult> action, T1 par1, T2 par2, T3 par3, T4 par4, T5 par5, out bool success)
        {
            // Same failure rules as the parameterless function overload, with five arguments.
            try
            {
                TResult res = action(par1, par2, par3, par4, par5);
                success = true;
                return res;
            }
            catch (CommunicationObjectFaultedException ex)
            {
                success = false;
                return default(TResult);
            }
            catch (CommunicationException ex)
            {
                success = false;
                return default(TResult);
            }
        }
    }
}
