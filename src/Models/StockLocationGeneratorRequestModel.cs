/*
 * Holds input for generating stock locations under a parent: a type, the parent id and three axis
 * counts, validated by data annotations.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace GALREVAN.SWarehouse.StockExtendApis.Models
{
    public class StockLocationGeneratorRequestModel
    {
        [Required]
        public string Type { get; set; }
        [Required]
        public Guid ParentId { get; set; }
        [Required]
        [Range(1, 100, ErrorMessage = "Only positive number allowed.")]
        public int NumberOfX { get; set; }
        /// <summary>
        /// Zero passes here, unlike NumberOfX, which needs at least 1.
        /// </summary>
        [Range(0, 100, ErrorMessage = "Only positive number allowed.")]
        public int NumberOfY { get; set; }
        [Range(0, 100, ErrorMessage = "Only positive number allowed.")]
        public int NumberOfZ { get; set; }
    }
}
