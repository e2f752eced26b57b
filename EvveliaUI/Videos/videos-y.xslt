<?xml version="1.0" encoding="utf-8"?>
<!-- Turns one feed item (item: title, link, description) into the page LibraryWindow shows for a
     YouTube video; the program puts the video id in place of the literal {0}. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" encoding="utf-8" />
  <xsl:template match="/item">
    <html>
      <body>
        <h3><xsl:value-of select="title" /></h3>
        <p><xsl:value-of select="description" /></p>
        <p><a href="http://www.youtube.com/{{0}}" target="_blank">http://www.youtube.com/{0}</a></p>
      </body>
    </html>
  </xsl:template>
</xsl:stylesheet>
