/*
 * Builds a station from up to five command-line arguments and checks its data-annotation
 * attributes with Validator. On success it prints the audit fields after BeforeInsert and again
 * after BeforeUpdate. On failure it prints each message and exits with 1.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Text;
using SCADA.Entities;

namespace ScadaEntitiesExample
{
    /// <summary>
    /// Example of SCADA.Entities: a station from the command line is validated through its
    /// attributes, then stamped by BeforeInsert and BeforeUpdate.
    /// Usage: ScadaEntitiesExample.exe [name] [code] [address] [phone] [email]
    /// </summary>
    class Program
    {
        static int Main(string[] args)
        {
            // UTF-8 without a byte-order mark, so non-ASCII messages print intact and no BOM bytes
            // come first.
            Console.OutputEncoding = new UTF8Encoding(false);
            // A missing argument becomes an empty string rather than an index error.
            string Arg(int i) => args.Length > i ? args[i] : "";
            var s = new station
            {
                company_id = 1,
                name = Arg(0),
                code = Arg(1),
                address = Arg(2),
                phone = Arg(3),
                email = Arg(4)
            };

            var results = new List<ValidationResult>();
            // The final true also checks attributes other than Required, such as lengths or
            // formats; without it only Required would be checked.
            if (!Validator.TryValidateObject(s, new ValidationContext(s), results, true))
            {
                foreach (var r in results) Console.WriteLine(r.ErrorMessage);
                return 1;
            }
            Console.WriteLine("Valid: " + s.name + " (" + s.code + ")");

            s.BeforeInsert(1);
            Print("BeforeInsert(1)", s);
            s.BeforeUpdate(2);
            Print("BeforeUpdate(2)", s);
            return 0;
        }

        static void Print(string step, common_entity e)
        {
            Console.WriteLine(step + ": version " + e.version + ", status " + e.status
                + ", created " + e.created.ToString("yyyy-MM-dd HH:mm:ss") + " by " + e.create_user
                + ", modified " + e.modified.ToString("yyyy-MM-dd HH:mm:ss") + " by " + e.modify_user);
        }
    }
}
