<?xml version="1.0" encoding="utf-8"?>
<!-- Turns a book link (DocumentElement/booklink: titleenglish, url, verseId, verse, author) into
     the page WebPageWindow.SetPageImage shows: the picture with its title, author and verse. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" encoding="utf-8" />
  <xsl:template match="/DocumentElement">
    <html>
      <body>
        <xsl:for-each select="booklink">
          <h3><xsl:value-of select="titleenglish" /></h3>
          <p><i><xsl:value-of select="author" /></i></p>
          <p><img src="{url}" alt="{titleenglish}" /></p>
          <p><b><xsl:value-of select="verseId" /></b><xsl:value-of select="verse" /></p>
        </xsl:for-each>
      </body>
    </html>
  </xsl:template>
</xsl:stylesheet>
