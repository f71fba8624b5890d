namespace SQLNotify.App.DB
{
    using System;
    using LiteDB;

    /// <summary>
    /// A report stored in the database
    /// </summary>
    public class Report
    {
        /// <summary>
        /// Gets or Sets the Unique Identifier of the report
        /// </summary>
        [BsonId]
        public Guid Id { get; set; } = Guid.NewGuid();

        /// <summary>
        /// Gets or Sets the current md5 phrase state
        /// </summary>
        public string MD5Phrases { get; set; }

        /// <summary>
        /// Gets or Sets the SQL of the Report
        /// </summary>
        public string SQL { get; set; }

        /// <summary>
        /// Gets or Sets the Email of the report
        /// </summary>
        public string Email { get; set; }

        /// <summary>
        /// Gets or Sets the Name of the report
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or Sets the Template of the report
        /// </summary>
        public string Template { get; set; }

        /// <summary>
        /// Gets or Sets the Delay of each broadcast in seconds
        /// </summary>
        public int Duration { get; set; }

        /// <summary>
        /// Gets or Sets an indicator if the report is active or not
        /// </summary>
        public bool Active { get; set; }

        /// <summary>
        /// Gets or sets the email title.
        /// </summary>
        public string Title { get; set; }
    }
}
