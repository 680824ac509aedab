/*
 * Defines data shapes for statement entries and a statement response: entry fields, a list of
 * entries with metadata, and the nested result details inside that metadata.
 * StatementEntryResponse also works out a normalised form of the description.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.RegularExpressions;

namespace DALTETEC.MoneyTracker.DAL.DTO
{
    public class StatementEntryResponse
    {
        public long StatementEntryId { get; set; }
        public string Description { get; set; }
        public string Currency { get; set; }
        public double Amount { get; set; }

        public Double RunningBalance { get; set; }

        public bool Debit { get; set; }

        public String Account { get; set; }

        public DateTime PostedDate { get; set; }

        public int CategoryId { get; set; }

        public string TransactionId { get; set; }

        public DateTime StatementDate { get; set; }

        public int StatementLineNumber { get; set; }

        public int StatementNumber { get; set; }

        public DateTime ValueDate { get; set; }

        public double TotalUnits { get; set; }

        public double PricePerUnit { get; set; }

        public DateTime ProcessDate { get; set; }


        /// <summary>
        /// NotMapped makes EF Core ignore this property, since it is calculated from Description
        /// rather than stored.
        /// </summary>
        [NotMapped]
        public string NormalisedDescription {
            get {
                // Strips every digit, hyphen, slash and whitespace character; "TESCO-STORE 01/05"
                // becomes "TESCOSTORE". Regex.Replace throws when Description is null.
                return Regex.Replace(Description, @"[\d\-/\s]", "");
            }
        }
    }
    /// <summary>
    /// Pairs a page of entries with Metadata, which holds ResultData items, each holding a list of
    /// ResultDetail.
    /// </summary>
    public class StatementResponse
    {
        public List <StatementEntryResponse> Data { get; set; }

        public Metadata Metadata { get; set; }
    }

    public class ResultDetail
    {
        public string OperationReference { get; set; }

        public string Result { get; set; }

        public string Status { get; set; }

        public string Reason { get; set; }
    }
    public class ResultData
    {

        public List<ResultDetail> ResultDetail { get; set; }

    }
    public class Metadata
    {
        public List<ResultData> ResultData { get; set; }


    }
}
