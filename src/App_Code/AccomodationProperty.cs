/*
 * Reads and writes a PostgreSQL database through Npgsql for registration and agent-search pages:
 * location lists, username and email checks, inserting a user and listing agents. Every public
 * method goes through Query, which opens its own connection from the DreamHouse connection string,
 * binds values as @p0, @p1 and so on, and returns rows as a DataTable. RegisterUser and
 * SearchAgents read the fields of the instance passed in, not of this one.
 */
using System;
using System.Configuration;
using System.Data;
using Npgsql;

public class AccomodationProperty
{
    /// <summary>
    /// Profile values that RegisterUser copies, in column order, into a new users row.
    /// </summary>
    public string user_role, username, password, email, seq_que, seq_ans, firstname, lastname, gender, address, countryname, statename, cityname, profile_image;
    public DateTime dob;
    public double pincode, mobile;
    /// <summary>
    /// Search criteria used only by SearchAgents.
    /// </summary>
    public string a_name, a_country, a_state, a_city;

    private const string Agents = "SELECT profile_image, firstname, lastname, email, mobile, cityname, statename, countryname FROM users WHERE user_role = @p0";

    private DataTable Query(string sql, params object[] values)
    {
        using (NpgsqlConnection con = new NpgsqlConnection(ConfigurationManager.ConnectionStrings["DreamHouse"].ConnectionString))
        using (NpgsqlCommand cmd = new NpgsqlCommand(sql, con))
        {
            // The position of each value gives its name, so SQL text must number its placeholders
            // in argument order.
            for (int i = 0; i < values.Length; i++)
                cmd.Parameters.AddWithValue("p" + i, values[i]);
            con.Open();
            DataTable dt = new DataTable();
            dt.Load(cmd.ExecuteReader());
            return dt;
        }
    }

    public DataTable GetCountries()
    {
        return Query("SELECT country_id, countryname FROM country ORDER BY countryname");
    }

    public DataTable GetStateByCountry(string countryname)
    {
        return Query("SELECT state_id, statename FROM state JOIN country USING (country_id) WHERE countryname = @p0 ORDER BY statename", countryname);
    }

    public DataTable GetCitiesbyState(string statename)
    {
        return Query("SELECT city_id, cityname FROM city JOIN state USING (state_id) WHERE statename = @p0 ORDER BY cityname", statename);
    }

    public bool CheckUserName(string username)
    {
        return Query("SELECT 1 FROM users WHERE username = @p0", username).Rows.Count > 0;
    }

    public bool CheckUserEmail(string email)
    {
        return Query("SELECT 1 FROM users WHERE email = @p0", email).Rows.Count > 0;
    }

    public void RegisterUser(AccomodationProperty AP)
    {
        Query("INSERT INTO users (user_role, username, password, email, seq_que, seq_ans, firstname, lastname, dob, gender, address, countryname, statename, cityname, pincode, mobile, profile_image) " +
            "VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p11, @p12, @p13, @p14, @p15, @p16)",
            AP.user_role, AP.username, AP.password, AP.email, AP.seq_que, AP.seq_ans, AP.firstname, AP.lastname, AP.dob, AP.gender,
            AP.address, AP.countryname, AP.statename, AP.cityname, AP.pincode, AP.mobile, AP.profile_image);
    }

    public DataTable GetAgents()
    {
        return Query(Agents, "Agent");
    }

    public DataTable SearchAgents(AccomodationProperty AP)
    {
        // ILIKE with % on both sides finds the name text anywhere and ignores case, so ash matches
        // Asha; a null or empty a_name becomes %% and matches every agent with a name.
        return Query(Agents + " AND countryname = @p1 AND statename = @p2 AND cityname = @p3 AND (firstname ILIKE @p4 OR lastname ILIKE @p4)",
            "Agent", AP.a_country, AP.a_state, AP.a_city, "%" + AP.a_name + "%");
    }
}
