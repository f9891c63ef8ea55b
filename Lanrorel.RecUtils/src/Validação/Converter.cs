/*
 * Criptografia shifts each decimal digit down by one, turning '0' into '9', and leaves every other
 * character as it is; a null value throws at ToCharArray.
 */
using System;

namespace Lanrorel.Validação
{
    class Converter
    {
        public String Criptografia(String value)
        {                        

            Char[] arr = value.ToCharArray();
            String ReturnVal = "";

            Char[] admArr = { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };
            // Position j maps admArr[j] to cripArr[j], so "1230" becomes "0129" and "a5" becomes
            // "a4". The break stops a character that was just replaced from being mapped again.
            Char[] cripArr = { '9', '0', '1', '2', '3', '4', '5', '6', '7', '8' };

            for (int i = 0; i < arr.Length; i++)
            {
                for (int j = 0; j < 10; j++)
                {
                    if (arr[i] == admArr[j])
                    {
                        arr[i] = cripArr[j];
                        break;
                    }
                }
            }

            for (int i = 0; i < arr.Length; i++)
            {
                ReturnVal += arr[i];
            }
            
            return ReturnVal;
        }
    }
}
