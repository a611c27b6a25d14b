/*
 * Pairs an abstract syntax name with its candidate transfer syntaxes and a settable Accepted flag.
 */
using System;
using System.Collections.Generic;

namespace LorbeRio.Common.Lib.PDU
{
    public class AbstractSyntaxInfo
    {
        public bool Accepted { get; set; }

        public string Name { get; set; }

        public string[] TransferSyntaxes { get; set; }

        public AbstractSyntaxInfo(String name, String transferSyntax)
        {
            Name = name;
            TransferSyntaxes = new String[1];
            TransferSyntaxes[0] = transferSyntax;
        }

        public AbstractSyntaxInfo(String name, String[] transferSyntaxes)
        {
            Name = name;
            // Keeps the caller's array itself rather than a copy, so later changes to that array
            // show here.
            TransferSyntaxes = transferSyntaxes;
        }

        public AbstractSyntaxInfo(String name, List<String> transferSyntaxes)
        {
            Name = name;
            // ToArray creates a new array, so later changes to the list do not affect this object.
            TransferSyntaxes = transferSyntaxes.ToArray();
        }

        /// <summary>
        /// Leaves Name and TransferSyntaxes null until they are assigned.
        /// </summary>
        public AbstractSyntaxInfo()
        {
        }
    }
}
