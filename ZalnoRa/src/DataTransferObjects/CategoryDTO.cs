/*
 * Carries a flat category list inside the usual Url, Code, Message and Result envelope. Each
 * CategoryModel points to its parent through ParentCategoryId instead of nesting its children.
 */
using System.Collections.Generic;

namespace ZalnoRa.DataTransferObjects
{
    public class CategoryModel
    {
        public int Id { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// An int, not int?, so a parent the payload leaves out reads as 0.
        /// </summary>
        public int ParentCategoryId { get; set; }
    }

    public class CategoryResponse
    {
        public string Url { get; set; }
        public int Code { get; set; }
        public string Message { get; set; }
        public CategoryResult Result { get; set; }
    }

    public class CategoryResult
    {
        public bool Success { get; set; }

        public List<string> Errors { get; set; }

        public List<CategoryModel> categoryList { get; set; }
    }
}
